/*
 * Models one part, identified by a product ID and name, together with the document wrapper its
 * revisions are read from and its links to a parent part, an assembly and a correlated part.
 * Revisions can be loaded in two ways, and both write to the same cached list. GetCADRevisions
 * reads every revision of the attached document. GetPartInfoForProductView asks the server for a
 * structured tree and walks it to build revisions that carry CAD files, view files, inspection
 * plans and measurement routines. Whichever of the two last rebuilt the list decides what either
 * method returns from the cache afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using SPF.Client.Schema;

using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Collection;
using SPF.Client.Administration;

public class CADPart
{
    private RENVATECLoginUser _renvatecLoginUser = null;
    /// <summary>
    /// Feeds MasterObject and GetCADRevisions and stays null until ComplexDocument is set.
    /// GetCADRevisions reads from it without a null test, so it must be attached before that call.
    /// </summary>
    private SPFComplexDocument _complexDocument = null;
    private String _productID = String.Empty;
    private String _partName = String.Empty;
    private String _path = String.Empty;
    /// <summary>
    /// Built lazily from Path by the FileInfo getter. Setting Path later does not reset it, so the
    /// first non-empty Path read wins.
    /// </summary>
    private FileInfo _fileInfo = null;
    private bool _isTopLine = false;
    private CADPart _parent = null;
    private CADAssembly _assembly = null;
    /// <summary>
    /// Shared cache for both loading methods. Each method assigns a fresh list when it rebuilds, so
    /// a list reference obtained earlier keeps the old contents.
    /// </summary>
    List<CADRevision> _cadRevisions = null;
    /// <summary>
    /// Holds the tree from the last product-view request. Any non-null value, even an empty
    /// collection, stops GetPartInfoForProductView from asking the server again unless refresh is
    /// true.
    /// </summary>
    private StructuredObjectCollection _partInfoCollection = null;
    private CADPart _correlatedPart = null;
    

    public CADPart(RENVATECLoginUser pobjLoginUser, String productID, String partName)
    {
        _renvatecLoginUser = pobjLoginUser;
        _productID = productID;
        _partName = partName;
        
    }
    public String ProductID
    {
        get { return this._productID; }
        set { this._productID = value; }
    }
    public String PartName
    {
        get { return this._partName; }
        set { this._partName = value; }
    }
    public String Path
    {
        get { return this._path; }
        set { this._path = value; }
    }
    public FileInfo FileInfo
    {
        get {
            // The FileInfo is created at most once, on the first read where Path is non-empty.
            // While Path is empty the getter returns null.
            if (_fileInfo == null && !String.IsNullOrEmpty(Path))
            {
                _fileInfo = new FileInfo(Path);
            }
            return this._fileInfo; }
       
    }
    public bool IsTopLine
    {
        get { return this._isTopLine; }
        set { this._isTopLine = value; }
    }
    public CADPart Parent
    {
        get { return this._parent; }
        set { this._parent = value; }
    }
    public CADAssembly Assembly
    {
        get { return this._assembly; }
        set { this._assembly = value; }
    }
    internal SPFComplexDocument ComplexDocument
    {
        get { return this._complexDocument; }
        set { this._complexDocument = value; }
    }

    internal CADPart CorrelatedPart
    {
        get { return this._correlatedPart; }
        set { this._correlatedPart = value; }
    }
    public ISPFDocumentMaster MasterObject
    {
        get {
            // Returns null when no document wrapper is attached, rather than throwing.
            if (_complexDocument != null)
                return _complexDocument.DocumentMaster;
            else
                return null;
        }
        
    }

    /// <summary>
    /// Follows Parent links upward and returns the last part that has no parent. Only the starting
    /// part's IsTopLine flag ends the walk early. Example: if C.Parent is B and B.Parent is A with
    /// no parent, C returns A even when B is flagged as a top line.
    /// </summary>
    public CADPart GetTopLinePart()
    {
        if (_isTopLine) return this;
        else
        {
            CADPart topLinePart = this;
            CADPart parentPart = topLinePart.Parent;
            while (parentPart != null)
            {
                topLinePart = parentPart;
                parentPart = topLinePart.Parent;
            }
            return topLinePart;
        }
    }
    public List<CADRevision> GetCADRevisions(Boolean refresh = false)
    {
        // The single | evaluates both operands, so the result is the same as ||. The list is
        // rebuilt when there is no cache yet or refresh is true. Otherwise the cached list is
        // returned, even if GetPartInfoForProductView built it.
        if (_cadRevisions == null | refresh)
        {
            _cadRevisions = new List<CADRevision>();
            // refresh is passed on, so a forced rebuild also asks the document to reload its
            // revisions.
            IObjectDictionary refRevisionDic = _complexDocument.GetAllRevisions(refresh);
            IObjectEnumerator objRevisions = refRevisionDic.GetEnumerator();
            // The enumerator is cast so MoveNext can advance it, and the current entry is then
            // read through Value.
            while (((IEnumerator)objRevisions).MoveNext())
            {
                IObject objRevision = objRevisions.Value;
                if (objRevision != null)
                {
                    // Only entries of class SPFDesignDocRevision become CADRevision objects. Null
                    // entries and entries of any other class are skipped.
                    if (objRevision.ClassDefinitionUID == "SPFDesignDocRevision")
                    {
                        ISPFDocumentRevision doc = (ISPFDocumentRevision)objRevision.Interfaces["ISPFDocumentRevision"];
                        _cadRevisions.Add(new CADRevision(_renvatecLoginUser, this, doc));
                    }

                }
            }
        }
        return _cadRevisions;
    }
    /// <summary>
    /// Fetches product-view data for _productID and, when the response has entries, replaces
    /// _cadRevisions. Each top-level SPFDesignDocVersion yields one CADRevision built from its
    /// document revision. Under it, nested version entries supply CAD files and their view entries,
    /// RENVATECInspectionPlan entries supply inspection plans, and RENVATECProgram entries supply
    /// measurement routines. Entries of any other class are ignored at every level.
    /// </summary>
    public void GetPartInfoForProductView(Boolean refresh = false)
    {
        if (_partInfoCollection == null | refresh == true)
        {
            ServerConnect objServerConnect = new ServerConnect(_renvatecLoginUser.SPFSession);
            objServerConnect.GetPartInfoForProductView(_productID);
            // Uses the first Container element of the response, instantiates it in the session and
            // keeps its structure. A response without a Container element fails at this step.
            _partInfoCollection = objServerConnect.SPFSession.InstantiateContainer(objServerConnect.ServerResponse.GetElementsByTagName("Container").Item(0)).GetStructure();

            string viewUrl = string.Empty;
            // ViewURL is optional. When it is missing, every view file is built with an empty URL.
            if (objServerConnect.ServerResponse.GetElementsByTagName("ViewURL").Count > 0)
            {
                viewUrl = objServerConnect.ServerResponse.GetElementsByTagName("ViewURL").Item(0).InnerText;
            }

            if (_partInfoCollection != null && _partInfoCollection.Count > 0)
            {
                // Replaced only when the tree is non-empty. An empty response leaves any revisions
                // from an earlier load in place.
                _cadRevisions = new List<CADRevision>();
                foreach (StructuredObject soPartInfo in _partInfoCollection)
                {
                    if (soPartInfo.IObject.ClassDefinitionUID == "SPFDesignDocVersion")
                    {
                        ISPFDocumentVersion objVersion = (ISPFDocumentVersion)soPartInfo.IObject.Interfaces["ISPFDocumentVersion"];
                        CADRevision cadRevision = new CADRevision(_renvatecLoginUser, this, objVersion.GetDocumentRevision());
                        // All four lists are created up front, so the Count checks below and the
                        // callers never meet null lists, even for a revision with no children of
                        // that kind.
                        cadRevision.CadFiles = new List<RENVATECFile>();
                        cadRevision.myVRFiles = new List<myVRFile>();

                        cadRevision.InspectionPlans = new List<InspectionPlan>();
                        cadRevision.MeasurementRoutines = new List<MeasurementRoutine>();

                        _cadRevisions.Add(cadRevision);
                        foreach (StructuredObject soVersion in soPartInfo.Children)
                        {
                            if (soVersion.IObject.ClassDefinitionUID == "SPFDesignDocVersion")
                            {
                                foreach (StructuredObject soFile in soVersion.Children)
                                {
                                    // Files are recognised by the IMMSCADFile interface rather
                                    // than by class. View entries are looked for only directly
                                    // beneath such files.
                                    if (soFile.IObject.Interfaces.Contains("IMMSCADFile"))
                                    {
                                        cadRevision.CadFiles.Add(new RENVATECFile(cadRevision, soFile.IObject));
                                        foreach (StructuredObject soFileChild in soFile.Children)
                                        {
                                            if (soFileChild.IObject.ClassDefinitionUID == "MMSmyVRView")
                                            {
                                                cadRevision.myVRFiles.Add(new myVRFile(viewUrl, soFileChild.IObject));
                                            }
                                        }
                                    }
                                }
                            }
                            else if (soVersion.IObject.ClassDefinitionUID == "RENVATECInspectionPlan")
                            {
                                InspectionPlan objInspectionPlan = new InspectionPlan(cadRevision, soVersion.IObject);
                                // The lists are created here, but a Feature's Dimensions list is
                                // created only when its first dimension child appears. A feature
                                // without dimensions keeps whatever value its constructor gives
                                // it.
                                objInspectionPlan.Featrues = new List<Feature>();
                                objInspectionPlan.Datums = new List<Datum>();
                                objInspectionPlan.Tolerances = new List<Tolerance>();

                                cadRevision.InspectionPlans.Add(objInspectionPlan);
                                foreach (StructuredObject soVersionChild in soVersion.Children)
                                {
                                    // A dimension under a feature goes into that feature's
                                    // Dimensions, while a dimension directly under the plan goes
                                    // into Tolerances. Datums are collected only at plan level.
                                    if (soVersionChild.IObject.ClassDefinitionUID == "RENVATECFeature")
                                    {
                                        Feature  objFeature = new Feature(soVersionChild.IObject);

                                        objInspectionPlan.Featrues.Add(objFeature);
                                        foreach (StructuredObject soInspectionPlanChild in soVersionChild.Children)
                                        {
                                            if (soInspectionPlanChild.IObject.ClassDefinitionUID == "RENVATECDimension")
                                            {
                                                if (objFeature.Dimensions == null)
                                                {
                                                    objFeature.Dimensions = new List<Tolerance>();
                                                }
                                                objFeature.Dimensions.Add(new Tolerance(soInspectionPlanChild.IObject));
                                            }
                                        }


                                    }
                                    else if (soVersionChild.IObject.ClassDefinitionUID == "RENVATECDimension")
                                    {
                                        objInspectionPlan.Tolerances.Add(new Tolerance(soVersionChild.IObject));
                                    }
                                    else if (soVersionChild.IObject.ClassDefinitionUID == "RENVATECDatum")
                                    {
                                        objInspectionPlan.Datums.Add(new Datum(soVersionChild.IObject));
                                    }
                                }
                            }
                            else if (soVersion.IObject.ClassDefinitionUID == "RENVATECProgram")
                            {
                                // Same walk as the inspection-plan branch, but it fills a
                                // MeasurementRoutine.
                                MeasurementRoutine objMeasurementRoutine = new MeasurementRoutine(cadRevision, soVersion.IObject);
                                objMeasurementRoutine.Featrues = new List<Feature>();
                                objMeasurementRoutine.Datums = new List<Datum>();
                                objMeasurementRoutine.Tolerances = new List<Tolerance>();
                                cadRevision.MeasurementRoutines.Add(objMeasurementRoutine);
                                foreach (StructuredObject soVersionChild in soVersion.Children)
                                {
                                    if (soVersionChild.IObject.ClassDefinitionUID == "RENVATECFeature")
                                    {
                                        Feature objFeature = new Feature(soVersionChild.IObject);

                                        objMeasurementRoutine.Featrues.Add(objFeature);
                                        foreach (StructuredObject soInspectionPlanChild in soVersionChild.Children)
                                        {
                                            if (soInspectionPlanChild.IObject.ClassDefinitionUID == "RENVATECDimension")
                                            {
                                                if (objFeature.Dimensions == null)
                                                {
                                                    objFeature.Dimensions = new List<Tolerance>();
                                                }
                                                objFeature.Dimensions.Add(new Tolerance(soInspectionPlanChild.IObject));
                                            }
                                        }


                                    }
                                    else if (soVersionChild.IObject.ClassDefinitionUID == "RENVATECDimension")
                                    {
                                        objMeasurementRoutine.Tolerances.Add(new Tolerance(soVersionChild.IObject));
                                    }
                                    else if (soVersionChild.IObject.ClassDefinitionUID == "RENVATECDatum")
                                    {
                                        objMeasurementRoutine.Datums.Add(new Datum(soVersionChild.IObject));
                                    }
                                }
                            }
                        }
                        // GetmyVRFiles(true) is called only when at least one CAD file was found
                        // and the tree gave no view entries. For example, two files with zero view
                        // entries trigger the call, while two files with one view entry do not.
                        if (cadRevision.CadFiles.Count > 0 && cadRevision.myVRFiles.Count == 0)
                        {
                            cadRevision.GetmyVRFiles(true);
                        }
                    }
                }


            }
        }
    }
}
