/*
 * Wraps one product revision held in the SPF session and loads, on demand, what belongs to it. CAD
 * files are reached through its document version, view files come from a ServerConnect request,
 * and inspection plans and measurement routines are reached through relationships. Features,
 * Datums and Tolerances each merge the items of every plan and routine into one de-duplicated
 * list, so they depend on GetInspectionPlans and GetMeasurementRoutines. Every collection is
 * cached in a field on first use; the Get methods rebuild theirs when refresh is true, while the
 * merged lists are built only once per instance. Files, plans and routines are constructed with
 * this instance as their owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SPF.Client.Data;
using SPF.Client.Schema;
using SPF.Sequence;
using SPF.Client;
using SPF.Client.Administration;
using SPF.Client.Data.Query;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Query;
using SPF.Client.Data.Retraversal;
using SPF.Client.Schema.Collection;
using System.IO.Compression;
using System.Xml;

namespace SPFMMSAdapter
{
    public class CADRevision
    {
        #region variables
        /// <summary>
        /// Its SPFSession backs the dictionaries built by the merged-list properties and the
        /// view-file server request.
        /// </summary>
        RENVATECLoginUser _renvatecLoginUser = null;
        CADPart _cadPart = null;
        /// <summary>
        /// Source of the revision attributes below; CreationDate, CreationUser, GUID and every
        /// relationship query read through its IObject.
        /// </summary>
        SPF.Client.Schema.Interface.ISPFDocumentRevision _spfdDocumentRevision = null;
        /// <summary>
        /// Empty string means not yet read; see RevisionNumber.
        /// </summary>
        private string _revisionNumber = string.Empty;
        private List<RENVATECFile> _cadfiles = null;
        private List<myVRFile> _myVRFiles = null;
        private List<InspectionPlan> _inspectionPlans = null;
        private List<MeasurementRoutine> _measurementRoutines = null;
        /// <summary>
        /// _features, _datums and _tolerances double as the "already built" markers of the merged
        /// properties, while the matching lists hold the wrapped results that are returned.
        /// </summary>
        IObjectDictionary _features = null;
        List<Feature> _featuresList = null;
        IObjectDictionary _datums = null;
        List<Datum> _datumsList = null;
        IObjectDictionary _tolerances = null;
        List<Tolerance> _tolerancesList = null;
        #endregion

        #region Constructors
        public CADRevision(RENVATECLoginUser pobjLoginUser, CADPart cadPart, SPF.Client.Schema.Interface.ISPFDocumentRevision revision)
        {
            _renvatecLoginUser = pobjLoginUser;
            _cadPart = cadPart;
            _spfdDocumentRevision = revision;
        }

        /// <summary>
        /// Builds the part from the revision object itself: the product ID comes from the ProductID
        /// property of its IMMSExternalProductRevision interface, the part name from the object's
        /// name, and the document-revision interface is taken by cast, so the object is expected to
        /// carry both interfaces.
        /// </summary>
        public CADRevision(RENVATECLoginUser loginUser, SPF.Client.Schema.Interface.IObject revision)
        {
            _renvatecLoginUser = loginUser;
            string productID = revision.Interfaces["IMMSExternalProductRevision"].Properties["ProductID"].ToDisplayString();
            _cadPart = new CADPart(loginUser, productID, revision.Name);
            _spfdDocumentRevision = (SPF.Client.Schema.Interface.ISPFDocumentRevision)revision.Interfaces["ISPFDocumentRevision"];
        }
        #endregion

        #region Properties

        public CADPart CADPart
        {
            get
            {
                return _cadPart;
            }
        }

        /// <summary>
        /// Gives an empty string, not null, when the first constructor was handed no part.
        /// </summary>
        public string ProductID
        {
            get
            {
                if (_cadPart == null) return string.Empty;
                return _cadPart.ProductID;
            }
        }
        public string RevisionNumber
        {
            get
            {
                // The empty string is the not-yet-read marker, so a revision whose property
                // displays as empty is read again on every access.
                if (_revisionNumber == string.Empty)
                {
                    _revisionNumber = _spfdDocumentRevision.IObject.Interfaces["IMMSExternalProductRevision"].Properties["ProductRevisionRevision"].ToDisplayString();
                }
                return _revisionNumber;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return _spfdDocumentRevision.IObject.CreationDate.ServerDate;
            }
        }

        public string CreationUser
        {
            get
            {
                return _spfdDocumentRevision.IObject.CreationUser;
            }
        }

        public string GUID
        {
            get
            {
                return _spfdDocumentRevision.IObject.UID;
            }
        }

        public SPF.Client.Schema.Interface.IObject RevisionObject
        {
            get
            {
                return _spfdDocumentRevision.IObject;
            }
        }

        public List<Feature> Features
        {
            get
            {
                // Built once per instance: after the first access, later changes to the plans or
                // routines, including a refresh through GetInspectionPlans(true), do not alter
                // this list.
                if (_features == null)
                {
                    // The session is copied to a local because ObjectDictionary takes it by ref,
                    // and C# cannot pass a property by ref.
                    SPFSession spfSession = _renvatecLoginUser.SPFSession;
                    _features = new ObjectDictionary(ref spfSession);
                    // Uses the cached plans when present, so relationships are only queried the
                    // first time plans are needed.
                    List<InspectionPlan> inspectionPlans = GetInspectionPlans(false);
                    foreach (InspectionPlan plan in inspectionPlans)
                    {
                        List<Feature> feature = plan.Featrues;
                        foreach (Feature featr in feature)
                        {
                            // The dictionary de-duplicates by object, so a feature shared by a
                            // plan and a routine, or by two plans, appears once. Example: plan A
                            // holds F1 and F2 and routine R holds F2 and F3, giving the three
                            // features F1, F2 and F3.
                            if (!_features.Contains(featr.FeatureObject))
                            {
                                _features.Add(featr.FeatureObject);
                            }
                        }
                    }

                    List<MeasurementRoutine> measureRoutines = GetMeasurementRoutines(false);
                    foreach (MeasurementRoutine measurement in measureRoutines)
                    {
                        List<Feature> feature = measurement.Featrues;
                        foreach (Feature featr in feature)
                        {
                            if (!_features.Contains(featr.FeatureObject))
                            {
                                _features.Add(featr.FeatureObject);
                            }
                        }
                    }

                    // Each object is wrapped in a new Feature, so these instances are distinct
                    // from the ones held by the plans and routines; a Dimensions list set on a
                    // plan's Feature is not visible here.
                    _featuresList = new List<Feature>();
                    IObjectEnumerator featureEnumerator = _features.GetEnumerator();
                    while (featureEnumerator.MoveNext())
                    {
                        _featuresList.Add(new Feature(featureEnumerator.Value));
                    }
                }
                return _featuresList;
            }
        }

        public List<Datum> Datums
        {
            get
            {
                // Same merge as Features, over the datums of each plan and routine, keyed on
                // DatumObject and built only once.
                if (_datums == null)
                {
                    SPFSession spfSession = _renvatecLoginUser.SPFSession;
                    _datums = new ObjectDictionary(ref spfSession);
                    List<InspectionPlan> inspectionPlans = GetInspectionPlans(false);
                    foreach (InspectionPlan plan in inspectionPlans)
                    {
                        List<Datum> datum = plan.Datums;
                        foreach (Datum theDatum in datum)
                        {
                            if (!_datums.Contains(theDatum.DatumObject))
                            {
                                _datums.Add(theDatum.DatumObject);
                            }
                        }
                    }

                    List<MeasurementRoutine> measureRoutines = GetMeasurementRoutines(false);
                    foreach (MeasurementRoutine measurement in measureRoutines)
                    {
                        List<Datum> datum = measurement.Datums;
                        foreach (Datum theDatum in datum)
                        {
                            if (!_datums.Contains(theDatum.DatumObject))
                            {
                                _datums.Add(theDatum.DatumObject);
                            }
                        }
                    }

                    _datumsList = new List<Datum>();
                    IObjectEnumerator datumEnumerator = _datums.GetEnumerator();
                    while (datumEnumerator.MoveNext())
                    {
                        _datumsList.Add(new Datum(datumEnumerator.Value));
                    }
                }
                return _datumsList;
            }
        }

        public List<Tolerance> Tolerances
        {
            get
            {
                // Same merge again for tolerances, keyed on ToleranceObject and likewise built
                // only once per instance.
                if (_tolerances == null)
                {
                    SPFSession spfSession = _renvatecLoginUser.SPFSession;
                    _tolerances = new ObjectDictionary(ref spfSession);
                    List<InspectionPlan> inspectionPlans = GetInspectionPlans(false);
                    foreach (InspectionPlan plan in inspectionPlans)
                    {
                        List<Tolerance> theTolerance = plan.Tolerances;
                        foreach (Tolerance tolerance in theTolerance)
                        {
                            if (!_tolerances.Contains(tolerance.ToleranceObject))
                            {
                                _tolerances.Add(tolerance.ToleranceObject);
                            }
                        }
                    }

                    List<MeasurementRoutine> measureRoutines = GetMeasurementRoutines(false);
                    foreach (MeasurementRoutine measurement in measureRoutines)
                    {
                        List<Tolerance> theTolerance = measurement.Tolerances;
                        foreach (Tolerance tolerance in theTolerance)
                        {
                            if (!_tolerances.Contains(tolerance.ToleranceObject))
                            {
                                _tolerances.Add(tolerance.ToleranceObject);
                            }
                        }
                    }

                    _tolerancesList = new List<Tolerance>();
                    IObjectEnumerator tolEnumerator = _tolerances.GetEnumerator();
                    while (tolEnumerator.MoveNext())
                    {
                        _tolerancesList.Add(new Tolerance(tolEnumerator.Value));
                    }
                }
                return _tolerancesList;
            }
        }

        /// <summary>
        /// The getter loads through GetCADFiles without refresh, so a list assigned through the
        /// setter is returned as it is; assigning null makes the next read query again.
        /// </summary>
        public List<RENVATECFile> CadFiles
        {
            get
            {
                GetCADFiles();
                return _cadfiles;
            }
            set
            {
                _cadfiles = value;
            }
        }

        /// <summary>
        /// Same load-on-read pattern as CadFiles, backed by GetmyVRFiles.
        /// </summary>
        public List<myVRFile> myVRFiles
        {
            get
            {
                GetmyVRFiles();
                return _myVRFiles;
            }
            set
            {
                _myVRFiles = value;
            }
        }

        /// <summary>
        /// Same load-on-read pattern, backed by GetInspectionPlans; an assigned list also feeds the
        /// merged properties if they have not been built yet.
        /// </summary>
        public List<InspectionPlan> InspectionPlans
        {
            get
            {
                GetInspectionPlans();
                return _inspectionPlans;
            }
            set
            {
                _inspectionPlans = value;
            }
        }

        /// <summary>
        /// Same pattern, backed by GetMeasurementRoutines.
        /// </summary>
        public List<MeasurementRoutine> MeasurementRoutines
        {
            get
            {
                GetMeasurementRoutines();
                return _measurementRoutines;
            }
            set
            {
                _measurementRoutines = value;
            }
        }

        #endregion

        /// <summary>
        /// Fetches the view files for this revision's product ID and revision number through a
        /// server request; each view's URL is built from the response's ServerURL node. If the
        /// response has no ServerURL node, it returns null and leaves any earlier cached list in
        /// place.
        /// </summary>
        public List<myVRFile> GetmyVRFiles(bool refresh = false)
        {
            if (_myVRFiles == null | refresh)
            {
                // ServerConnect throws when the login user's session is null.
                ServerConnect srvr = new ServerConnect(_renvatecLoginUser.SPFSession);

                srvr.GetmyVRViewData(this.ProductID, this.RevisionNumber);

                XmlNode serverUrlNode = srvr.ServerResponse.SelectSingleNode(".//ServerURL");
                if (serverUrlNode == null) return null;

                // Reset before the loop so the result is null, not an empty list, when the
                // response holds no MMSmyVRView nodes; the cache then stays null, so the next call
                // without refresh queries again.
                _myVRFiles = null;
                foreach (XmlNode viewNode in srvr.ServerResponse.SelectNodes(".//MMSmyVRView"))
                {
                    myVRFile myVRView = new myVRFile(serverUrlNode.InnerText, viewNode);
                    if (_myVRFiles == null) _myVRFiles = new List<myVRFile>();
                    _myVRFiles.Add(myVRView);
                }
            }
            return _myVRFiles;
        }

        /// <summary>
        /// Files come from the revision's document version: each object at end 1 of an
        /// SPFFileComposition relation whose end 2 is that version, kept only when it carries
        /// IMMSFile.
        /// </summary>
        public List<RENVATECFile> GetCADFiles(bool refresh = false)
        {
            if (_cadfiles == null | refresh)
            {
                SPF.Client.Schema.Interface.ISPFDocumentVersion docVersion = _spfdDocumentRevision.GetDocumentVersion();

                // With no document version the cache is left unchanged, so the first such call
                // returns null and a refresh returns the previous list.
                if (docVersion != null)
                {
                    _cadfiles = new List<RENVATECFile>();

                    // The relationship source follows refresh: the persistent local cache for a
                    // plain load, the server together with that cache for a refresh; the plan and
                    // routine queries below use the same rule.
                    ExpandRelationSource expandRelationSource = ExpandRelationSource.UsePersistentLocalCache;
                    if (refresh) expandRelationSource = ExpandRelationSource.UseServerAndPersistentCache;
                    IObjectDictionary fileDictionary = docVersion.IObject.GetEnd2Relationships().GetRels("SPFFileComposition", expandRelationSource).GetEnd1s();
                    IObjectEnumerator fileEnumerator = fileDictionary.GetEnumerator();
                    while (fileEnumerator.MoveNext())
                    {
                        IObject renvatecFile = fileEnumerator.Value;
                        // Null entries and objects without IMMSFile are skipped, so the list may
                        // be shorter than the relationship count and may be empty.
                        if (renvatecFile != null)
                        {
                            if (renvatecFile.Interfaces.Contains("IMMSFile"))
                            {
                                _cadfiles.Add(new RENVATECFile(this, renvatecFile));
                            }
                        }
                    }
                }
            }
            return _cadfiles;

        }

        /// <summary>
        /// Plans are the end-2 objects of RENVATECProductRevisionInspectionPlan relations from this
        /// revision; refresh rebuilds the list from the server.
        /// </summary>
        public List<InspectionPlan> GetInspectionPlans(bool refresh = false)
        {
            if (_inspectionPlans == null | refresh)
            {
                // The list is replaced before the query runs, so if the relationship expansion
                // throws, the cache holds an empty list and later calls without refresh return it.
                _inspectionPlans = new List<InspectionPlan>();
                ExpandRelationSource expandRelationSource = ExpandRelationSource.UsePersistentLocalCache;
                if (refresh) expandRelationSource = ExpandRelationSource.UseServerAndPersistentCache;

                // This revision is end 1 of each relation; every plan object at end 2 is wrapped
                // with this instance as its owner.
                IObjectDictionary drawings = _spfdDocumentRevision.IObject.GetEnd1Relationships().GetRels("RENVATECProductRevisionInspectionPlan", expandRelationSource).GetEnd2s();
                IObjectEnumerator drawEnumerator = drawings.GetEnumerator();
                while (drawEnumerator.MoveNext())
                {
                    _inspectionPlans.Add(new InspectionPlan(this, drawEnumerator.Value));
                }
            }
            return _inspectionPlans;
        }

        /// <summary>
        /// Same pattern as inspection plans, over the RENVATECProductRevisionPartProgram relation.
        /// </summary>
        public List<MeasurementRoutine> GetMeasurementRoutines(bool refresh = false)
        {
            if (_measurementRoutines == null | refresh)
            {
                // Same replace-first order as the plans: a failed expansion leaves an empty cached
                // list behind.
                _measurementRoutines = new List<MeasurementRoutine>();
                ExpandRelationSource expandRelationSource = ExpandRelationSource.UsePersistentLocalCache;
                if (refresh) expandRelationSource = ExpandRelationSource.UseServerAndPersistentCache;

                IObjectDictionary drawings = _spfdDocumentRevision.IObject.GetEnd1Relationships().GetRels("RENVATECProductRevisionPartProgram", expandRelationSource).GetEnd2s();
                IObjectEnumerator drawEnumerator = drawings.GetEnumerator();
                while (drawEnumerator.MoveNext())
                {
                    _measurementRoutines.Add(new MeasurementRoutine(this, drawEnumerator.Value));
                }
            }
            return _measurementRoutines;

        }
    }
}
