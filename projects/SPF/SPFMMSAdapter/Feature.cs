/*
 * Wraps a feature object and reads its identifying values from the IMMSFeature interface and its
 * nominal coordinates from IMMSFeaturePoint1, returning each as display text. Each of these
 * properties checks that the property exists and returns an empty string otherwise, so callers get
 * no null for these values. Dimensions is plain storage that callers fill.
 */
using SPF.Client.Schema.Interface;
using System.Collections.Generic;

namespace SPFMMSAdapter
{
    public class Feature
    {
        IObject _feature = null;
        /// <summary>
        /// Stays null until a caller assigns it; nothing in this class loads tolerances into it.
        /// </summary>
        List<Tolerance> _dimensions = null;

        public Feature(IObject feature)
        {
            _feature = feature;
        }

        public IObject FeatureObject
        {
            get { return _feature; }
        }

        public string FeatureUID
        {
            get
            {
                // A missing property gives an empty string rather than an exception; the
                // IMMSFeature interface itself is still expected on the object.
                if (_feature.Interfaces["IMMSFeature"].Properties["RENVATECFeatureUID"] != null)
                    return _feature.Interfaces["IMMSFeature"].Properties["RENVATECFeatureUID"].ToDisplayString();
                return string.Empty;
            }
        }

        public string FeatureType
        {
            get
            {
                if (_feature.Interfaces["IMMSFeature"].Properties["RENVATECFeatureFeatureType"] != null)
                    return _feature.Interfaces["IMMSFeature"].Properties["RENVATECFeatureFeatureType"].ToDisplayString();
                return string.Empty;
            }
        }

        public string FeatureId
        {
            get
            {
                if (_feature.Interfaces["IMMSFeature"].Properties["RENVATECFeatureFeatureID"] != null)
                    return _feature.Interfaces["IMMSFeature"].Properties["RENVATECFeatureFeatureID"].ToDisplayString();
                return string.Empty;
            }
        }

        public string NominalX
        {
            get
            {
                // X, Y and Z are read independently, so a point with only some properties set
                // yields empty strings for the others; the values are display text, not numbers,
                // and callers must parse them.
                if (_feature.Interfaces["IMMSFeaturePoint1"].Properties["RENVATECFeaturePoint1_X"] != null)
                    return _feature.Interfaces["IMMSFeaturePoint1"].Properties["RENVATECFeaturePoint1_X"].ToDisplayString();
                return string.Empty;
            }
        }

        public string NominalY
        {
            get
            {
                if (_feature.Interfaces["IMMSFeaturePoint1"].Properties["RENVATECFeaturePoint1_Y"] != null)
                    return _feature.Interfaces["IMMSFeaturePoint1"].Properties["RENVATECFeaturePoint1_Y"].ToDisplayString();
                return string.Empty;
            }
        }

        public string NominalZ
        {
            get
            {
                if (_feature.Interfaces["IMMSFeaturePoint1"].Properties["RENVATECFeaturePoint1_Z"] != null)
                    return _feature.Interfaces["IMMSFeaturePoint1"].Properties["RENVATECFeaturePoint1_Z"].ToDisplayString();
                return string.Empty;
            }
        }

        public string Name
        {
            get
            {
                return _feature.Name;
            }
        }
        public string UID
        {
            get
            {
                return _feature.UID;
            }
        }

        public List<Tolerance> Dimensions
        {
            get
            {
                return _dimensions;
            }
            set
            {
                _dimensions = value;
            }
        }
    }
}
