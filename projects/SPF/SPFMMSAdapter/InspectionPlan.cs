/*
 * Wraps one inspection plan object and loads its features, datums and tolerances on first read
 * through the plan's end-1 relationships, wrapping each in the matching adapter class. The owning
 * CADRevision is kept so callers can navigate back to the revision, and Save downloads the files
 * composed into the plan.
 */
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SPFMMSAdapter
{
    public class InspectionPlan
    {
        CADRevision _cadRevision = null;
        readonly IObject _inspectionPlan = null;
        List<Feature> _features = null;
        List<Datum> _datums = null;
        List<Tolerance> _tolerances = null;
        public InspectionPlan(CADRevision cadRevision, IObject inspectionPlan)
        {
            _cadRevision = cadRevision;
            _inspectionPlan = inspectionPlan;
        }

        public string Name
        {
            get { return _inspectionPlan.Name; }
        }

        public string UID
        {
            get { return _inspectionPlan.UID; }
        }

        public IObject InspectionPlanObject
        {
            get { return _inspectionPlan; }
        }

        public CADRevision CADRevision
        {
            get { return _cadRevision; }
        }

        public List<Feature> Featrues
        {
            get
            {
                // Loaded once; assigning null through the setter makes the next read query the
                // RENVATECInspectionPlanFeature relation again, while any other assigned list is
                // returned unchanged.
                if (_features == null)
                {
                    _features = new List<Feature>();
                    // Each new InspectionPlan, including those created by a refreshed
                    // GetInspectionPlans, starts with empty caches and runs this query on first
                    // read.
                    IObjectDictionary features = _inspectionPlan.GetEnd1Relationships().GetRels("RENVATECInspectionPlanFeature").GetEnd2s();
                    IObjectEnumerator featureEnumerator = features.GetEnumerator();
                    while (featureEnumerator.MoveNext())
                    {
                        _features.Add(new Feature(featureEnumerator.Value));
                    }
                }
                return _features;
            }
            set
            {
                _features = value;
            }
        }

        public List<Datum> Datums
        {
            get
            {
                if (_datums == null)
                {
                    // Same pattern over the RENVATECInspectionPlanDatums relation.
                    _datums = new List<Datum>();
                    IObjectDictionary datums = _inspectionPlan.GetEnd1Relationships().GetRels("RENVATECInspectionPlanDatums").GetEnd2s();
                    IObjectEnumerator datumEnumerator = datums.GetEnumerator();
                    while (datumEnumerator.MoveNext())
                    {
                        _datums.Add(new Datum(datumEnumerator.Value));
                    }
                }
                return _datums;
            }
            set
            {
                _datums = value;
            }
        }

        public List<Tolerance> Tolerances
        {
            get
            {
                if (_tolerances == null)
                {
                    // Same pattern over the RENVATECInspectionPlanTolerance relation.
                    _tolerances = new List<Tolerance>();
                    IObjectDictionary tolerances = _inspectionPlan.GetEnd1Relationships().GetRels("RENVATECInspectionPlanTolerance").GetEnd2s();
                    IObjectEnumerator tolEnumerator = tolerances.GetEnumerator();
                    while (tolEnumerator.MoveNext())
                    {
                        _tolerances.Add(new Tolerance(tolEnumerator.Value));
                    }
                }
                return _tolerances;
            }
            set
            {
                _tolerances = value;
            }
        }

        public void Save(string saveToFolder)
        {
            // Downloads every file object at end 1 of the plan's SPFFileComposition relations into
            // saveToFolder, with the plan at end 2; the result of each Download is discarded, and
            // a plan with no composed files downloads nothing.
            IObjectDictionary cadFileDictionary = _inspectionPlan.GetEnd2Relationships().GetRels("SPFFileComposition").GetEnd1s();
            IObjectEnumerator cadFileEnumerator = cadFileDictionary.GetEnumerator();
            while (cadFileEnumerator.MoveNext())
            {
                IObject cadFile = cadFileEnumerator.Value;
                // Every composed object is cast to ISPFFile, so each is expected to carry that
                // interface.
                ISPFFile cadfile = (ISPFFile)cadFile.Interfaces["ISPFFile"];
                cadfile.Download(saveToFolder);
            }
        }
    }
}
