/*
 * Holds the state of one products form session: the selected and topline part nodes, the part
 * details, complex documents for the current and superseded revisions, the chosen IP and routine,
 * files to save, and the server's commit result. The constructor stamps each instance with a fresh
 * GUID as SessionID. Most other fields start null and are filled through setters or the Add and
 * Set methods as the form proceeds. SetPreviousPartComplexDocument needs
 * SupersededComplexDocuments to be assigned first. PreviousCAD and CurrentCAD search their complex
 * document again on every read, ToplineItem is looked up on the server on first read, and
 * OnSetCommitedResult fills CreatedItems and UpdatedItems from a reply document.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using SPF.Client.Administration;
using SPF.Client.Schema;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Collection;

namespace SPF
{
    public class ProductsFormResult
    {
        private RENVATECLoginUser mobjRENVATECLoginUser;
        private string mstrSessionID;

        /// <summary>
        /// The ID attribute of this node is looked up the first time ToplineItem is read.
        /// </summary>
        private XmlNode mnodeToplinePart = null;
        /// <summary>
        /// Cache for ToplineItem; it stays null until a read finds a topline node and the lookup
        /// returns a part.
        /// </summary>
        private IObject mobjToplineItem = null;
        private List<SPFComplexDocument> mobjAllSupersededComplexDocuments = null;
        private SPFComplexDocument mobjCurrentPartComplexDocument = null;
        private SPFComplexDocument mobjPreviousPartComplexDocument = null;
        private XmlNode mnodeSelectedPart;
        private StructuredObjectCollection mobjPartDetailsInfo;
        private bool mbIsCurrentPart;
        private string mstrPartFolder;
        private ProductFormAction meFormAction = ProductFormAction.None;
        private ProductFormCreateFromRevisions meFromRevision = ProductFormCreateFromRevisions.None;

        private StructuredObject mobjSelectedIP;
        private StructuredObject mobjSelectedRoutine;

        private XmlDocument mdomFormResult;
        /// <summary>
        /// Both file lists stay null until the first AddFileToSave or AddAuxiliaryFile call, so
        /// their getters return null before then.
        /// </summary>
        private List<string> mobjFilesToSave;
        private List<string> mobjAuxiliaryFiles;

        /// <summary>
        /// Both are set only by OnSetCommitedResult; each stays null until a reply containing its
        /// section arrives.
        /// </summary>
        private IObjectDictionary mobjCreatedItems = null;
        private IObjectDictionary mobjUpdatedItems = null;

        private RENVATECMachine mobjMachine = null;

        private CADInterfaceResult mobjCADInterfaceResult = null;
        private RoutineAssignmentFrom mobjRoutineAssignmentForm = null;

        private RENVATECToDoListItem mobjResultOfToDoListItem = null;

        #region Constructor
        public ProductsFormResult(RENVATECLoginUser pobjRENVATECLoginUser, XmlNode pnodeSelectedPart, XmlNode pnodeToplinePart, StructuredObjectCollection pobjPartDetailsInfo)
        {
            mnodeSelectedPart = pnodeSelectedPart;
            mnodeToplinePart = pnodeToplinePart;
            mobjPartDetailsInfo = pobjPartDetailsInfo;
            // A new GUID per instance, so two results built for the same part still have different
            // SessionIDs.
            mstrSessionID= Guid.NewGuid().ToString();
            mobjRENVATECLoginUser = pobjRENVATECLoginUser;
        }
        /// <summary>
        /// Passes null part nodes and details; with this constructor ToplineItem returns null and
        /// PartDetails returns null.
        /// </summary>
        public ProductsFormResult(RENVATECLoginUser pobjRENVATECLoginUser):this(pobjRENVATECLoginUser, null, null,null)
        { }
        #endregion

        #region Properties
        public RENVATECLoginUser RENVATECLoginUser
        {
            get { return mobjRENVATECLoginUser; }
        }

        public SPFSession SPFSession 
        { 
            // Read from the login user on every access rather than stored; a null login user makes
            // this throw NullReferenceException.
            get { return mobjRENVATECLoginUser.SPFSession; }
        }

        public string SessionID
        {
            get { return mstrSessionID; }
        }

        public StructuredObjectCollection PartDetails
        {
            get { return mobjPartDetailsInfo; }
        }

        public List<SPFComplexDocument> SupersededComplexDocuments
        {
            get{return mobjAllSupersededComplexDocuments;}
            set{mobjAllSupersededComplexDocuments = value;}
        }

        public SPFComplexDocument CurrentPartComplexDocument
        {
            get{return mobjCurrentPartComplexDocument;}
            set{mobjCurrentPartComplexDocument = value;}
        }

        /// <summary>
        /// Read-only; only SetPreviousPartComplexDocument assigns it.
        /// </summary>
        public SPFComplexDocument PreviousPartComplexDocument
        {
            get { return mobjPreviousPartComplexDocument; }
        }

        public bool IsCurrentPart
        {
            get { return mbIsCurrentPart; }
            set { mbIsCurrentPart = value; }
        }

        public StructuredObject PreviousCAD
        {
            get
            {
                // Takes the children of class SPFDesignDocVersion in order and returns the first
                // of their children that carries IMMSCADFile. If one design version has no CAD
                // file, the search moves on to the next. Returns null when the document, its
                // details or any such child is missing.
                if (mobjPreviousPartComplexDocument != null && mobjPreviousPartComplexDocument.PartDetailInfo != null)
                {
                    foreach (StructuredObject lo_child in mobjPreviousPartComplexDocument.PartDetailInfo.Children)
                    {
                        if (lo_child.IObject.ClassDefinitionUID == "SPFDesignDocVersion")
                        {
                            foreach (StructuredObject lo_fileChild in lo_child.Children)
                            {
                                if (lo_fileChild.IObject.Interfaces.Contains("IMMSCADFile"))
                                {
                                    return lo_fileChild;
                                }
                            }
                        }
                    }
                }
                return null;    
            }
        }

        public StructuredObject CurrentCAD
        {
            get
            {
                // Same search as PreviousCAD, run over the current complex document; assigning
                // CurrentPartComplexDocument changes the result of the next read.
                if (mobjCurrentPartComplexDocument != null && mobjCurrentPartComplexDocument.PartDetailInfo != null)
                {
                    foreach (StructuredObject lo_child in mobjCurrentPartComplexDocument.PartDetailInfo.Children)
                    {
                        if (lo_child.IObject.ClassDefinitionUID == "SPFDesignDocVersion")
                        {
                            foreach (StructuredObject lo_fileChild in lo_child.Children)
                            {
                                if (lo_fileChild.IObject.Interfaces.Contains("IMMSCADFile"))
                                {
                                    return lo_fileChild;
                                }
                            }
                        }
                    }
                }
                return null;
            }
        }
        
        public ProductFormAction FormAction
        {
            get { return meFormAction; }
            set { meFormAction = value; }
        }

        public ProductFormCreateFromRevisions CreateFromRevision
        {
            get { return meFromRevision; }
            set { meFromRevision = value; }
        }

        public StructuredObject SelectedIP
        {
            get { return mobjSelectedIP; }
            set { mobjSelectedIP = value; }
        }

        public StructuredObject SelectedRoutine
        {
            get { return mobjSelectedRoutine; }
            set { mobjSelectedRoutine = value; }
        }

        public String PartFolder
        {
            get { return mstrPartFolder; }
            set { mstrPartFolder = value; }
        }

        public XmlDocument FormResult
        {
            get { return mdomFormResult; }
            set { mdomFormResult = value; }
        }

        public List<string> FilesToSave
        {
            // Returns the internal list itself, so callers can change it directly; it is null
            // before the first AddFileToSave.
            get { return mobjFilesToSave; }
        }

        public List<string> AuxiliaryFiles
        {
            get { return mobjAuxiliaryFiles; }
        }

        internal IObjectDictionary UpdatedItems
        {
            get { return mobjUpdatedItems; }
        }
        internal IObjectDictionary CreatedItems
        {
            get { return mobjCreatedItems; }
        }

        internal RENVATECMachine Machine
        {
            get { return mobjMachine ;}
            set { mobjMachine = value; }
        }

        internal CADInterfaceResult CADInterfaceResult
        {
            get { return mobjCADInterfaceResult; }
            set { mobjCADInterfaceResult = value; }
        }

        internal RoutineAssignmentFrom RoutineAssignmentForm
        {
            get { return mobjRoutineAssignmentForm; }
            set { mobjRoutineAssignmentForm = value; }
        }
        
        public IObject ToplineItem
        {
            get 
            {
                // The node's ID attribute gives the product ID used to look up the part master. If
                // the attribute is missing, GetNamedItem returns null and reading InnerText
                // throws. A null lookup result leaves the cache empty, so the next read queries
                // the server again.
                if (mobjToplineItem == null && mnodeToplinePart != null)
                {
                    string lstrPartID = mnodeToplinePart.Attributes.GetNamedItem("ID").InnerText;
                    mobjToplineItem = CADInterfaceHelper.GetPartMasterByProductID(this.SPFSession, lstrPartID);                
                }
                return mobjToplineItem; 
            }
        }

        internal RENVATECToDoListItem ResultOfToDoListItem
        {
            get { return mobjResultOfToDoListItem; }
            set { mobjResultOfToDoListItem = value; }
        }
        #endregion

        #region Functions
        public void AddFileToSave(string pstrFileName)
        {
            // The list is created on first use, and names are not checked for duplicates, so
            // adding the same name twice lists it twice.
            if (mobjFilesToSave == null)
            {
                mobjFilesToSave = new List<string>();
            }
            mobjFilesToSave.Add(pstrFileName);
            RENVATEC.RENVATECLogger.Info("Added file to save, file: " + pstrFileName);
        }

        public void AddAuxiliaryFile(string pstrFileName)
        {
            // Same lazy creation and no duplicate check as AddFileToSave.
            if (mobjAuxiliaryFiles == null)
            {
                mobjAuxiliaryFiles = new List<string>();
            }
            mobjAuxiliaryFiles.Add(pstrFileName);
            RENVATEC.RENVATECLogger.Info("Added auxiliary file: " + pstrFileName);
        }

        public void SetPreviousPartComplexDocument(string pstrRevision)
        {
            // Cleared first, so a revision that matches nothing, or a null or empty list, leaves
            // the previous document null rather than stale. The first document whose
            // ProductRevision equals the string exactly (ordinal, case-sensitive) wins.
            mobjPreviousPartComplexDocument = null;
            if (mobjAllSupersededComplexDocuments != null && mobjAllSupersededComplexDocuments.Count > 0)
            {
                foreach (SPFComplexDocument lo_compDoc in mobjAllSupersededComplexDocuments)
                {
                    if (lo_compDoc.ProductRevision == pstrRevision)
                    {
                        mobjPreviousPartComplexDocument = lo_compDoc;
                        break;
                    }
                }

            }
        }
        /// <summary>
        /// Each section is read only when it is present. A missing section leaves the earlier
        /// CreatedItems or UpdatedItems value in place, and a null document changes nothing.
        /// </summary>
        internal void OnSetCommitedResult(XmlDocument pdomResult)
        {
            //Extract the created objects from the result
            if (pdomResult != null)
            {
                if (pdomResult.SelectSingleNode("/Reply/Success/CreatedItems") != null)
                {
                    mobjCreatedItems = SPFSession.InstantiateContainer(pdomResult.SelectSingleNode("/Reply/Success/CreatedItems"));
                }

                //Extract the updated object from the form result
                if (pdomResult.SelectSingleNode("/Reply/Success/UpdatedItems") != null)
                {
                    mobjUpdatedItems = SPFSession.InstantiateContainer(pdomResult.SelectSingleNode("/Reply/Success/UpdatedItems"));
                }

            }
        }
        #endregion
    }
}
