/*
 * Keyhole features are data contracts in which KeyHoleFeature adds a nominal KeyHoleData and an
 * optional actual KeyHoleData to the Feature base. Each KeyHoleData holds a key normal, two
 * centres and two radii. KeyHole adds only its contract name.
 */
using System.Runtime.Serialization;

using CoreViewData.ResultFile.Geometry;

namespace CoreViewData.ResultFile.Feature.KeyHoleFeature
{
    [DataContractAttribute(Name = "KeyHoleFeature", Namespace = "http://schemas.valneno.com/inline/")]
    public class KeyHoleFeature : Feature
    {
        [DataMemberAttribute(Name = "Nominal", Order = 1)]
        public KeyHoleData nominal { get; set; }

        [DataMemberAttribute(Name = "Actual", Order = 2)]
        public KeyHoleData actual { get; set; }

        public KeyHoleFeature()
        {
            nominal = new KeyHoleData();
            // The nominal starts empty and the actual starts null, so readers must check the
            // actual for null.
            actual = null;
        }
    }

    [DataContractAttribute(Name = "KeyHoleData", Namespace = "http://schemas.valneno.com/inline/")]
    public class KeyHoleData
    {
        /// <summary>
        /// KeyNormal is typed as Point rather than Vector, unlike the normals in the other feature
        /// data classes.
        /// </summary>
        [DataMemberAttribute(Name = "KeyNormal", Order = 1)]
        public Point keyNormal { get; set; }

        [DataMemberAttribute(Name = "LCenter", Order = 2)]
        public Point lCenter { get; set; }

        [DataMemberAttribute(Name = "SCenter", Order = 3)]
        public Point sCenter { get; set; }

        /// <summary>
        /// Both radii are nullable and start as null, so a radius that was never set stays distinct
        /// from a radius of zero.
        /// </summary>
        [DataMemberAttribute(Name = "LRadius", Order = 4)]
        public double? lRadius { get; set; }

        [DataMemberAttribute(Name = "SRadius", Order = 5)]
        public double? sRadius { get; set; }

        public KeyHoleData()
        {
            keyNormal = new Point();
            lCenter = new Point();
            sCenter = new Point();
            lRadius = null;
            sRadius = null;
        }
    }

    [DataContractAttribute(Name = "KeyHole", Namespace = "http://schemas.valneno.com/inline/")]
    public class KeyHole : KeyHoleFeature
    {
        public KeyHole()
        {

        }
    }
}
