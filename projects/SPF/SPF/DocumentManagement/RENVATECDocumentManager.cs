/*
 * Builds new documents and revises existing ones through the SPF client session held by a login
 * user. OnCreateDocument and OnReviseDocument each look up a class definition by name and let it
 * create a set of related objects. They sort those objects by the interface each one carries, then
 * set revision values, states, names and relationships, and attach uploaded file objects. Revising
 * first collects the existing master's current revision, revision scheme, latest version, owning
 * group and vault through GetDocumentInfo and its helpers. Default vault, revision scheme, owning
 * group and configuration top are fetched by UID on first use and cached in fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace SPF.DocumentManagement
{
    public class RENVATECDocumentManager
    {
        #region Private Members

        /// <summary>
        /// Session owner: the create, revise and default-lookup methods all read its SPFSession,
        /// and the constructor does not check it for null.
        /// </summary>
        private RENVATECLoginUser _loginUser = null;
        /// <summary>
        /// Returned unchanged by RevisionSchemes().
        /// </summary>
        private SPF.Client.Schema.Collection.IObjectDictionary _revisionSchemes = null;
        /// <summary>
        /// Returned unchanged by OwningGroups().
        /// </summary>
        private SPF.Client.Schema.Collection.IObjectDictionary _owningGroups = null;
        /// <summary>
        /// This and the next three fields are lazy caches, each filled by its GetDefault... or
        /// GetConfigurationTop method on the first call that gets a non-null result.
        /// </summary>
        private SPF.Client.Schema.Interface.IObject _defaultVault = null;        
        private SPF.Client.Schema.Interface.IObject _configurationTop = null;
        private SPF.Client.Schema.Interface.IObject _defaultRevisionScheme = null;
        private SPF.Client.Schema.Interface.IObject _detDefaultOwningGroup = null;
        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Only stores the user, so every session lookup waits until a method needs it.
        /// </summary>
        public RENVATECDocumentManager(RENVATECLoginUser loginUser)
        {            
            _loginUser = loginUser;
        }

        #endregion Constructors

        #region Public Methods

        protected RENVATECLoginUser LoginUser
        {
            get{ return _loginUser;}
        }

        public SPF.Client.Schema.Collection.IObjectDictionary RevisionSchemes()
        { 
            if (_revisionSchemes == null)
            {
            }
            return _revisionSchemes;
        }

        public SPF.Client.Schema.Collection.IObjectDictionary OwningGroups()
        {
            if (_owningGroups == null)
            {
            }
            return _owningGroups;
        }

        #endregion Public Methods
        
        #region Protected Methods

        /// <summary>
        /// Creates a fresh master, revision and version set, merges it into pobjDocumentContainer
        /// and returns the master interface. The master is marked issued, classified and given
        /// extra interfaces. The revision gets its values from pobjRevScheme and is linked to it,
        /// and the version is linked to the owning group. pobjRevScheme must be non-null and the
        /// class definition must yield a revision, because the scheme relationship is added
        /// unconditionally. Passing files also requires that a version object was created.
        /// </summary>
        protected SPF.Client.Schema.Interface.ISPFDocumentMaster OnCreateDocument(SPF.Client.Schema.Collection.IObjectDictionary pobjDocumentContainer, string docVersionClassDef, string pstrName, string pstrDescription, List<string> pobjMasterInterfaces, SPF.Client.Schema.Interface.IObject pobjClassification, 
                                                                                  SPF.Client.Schema.Interface.IObject pobjRevScheme, SPF.Client.Schema.Interface.IObject pobjOwningGroup, SPF.Client.Schema.Interface.IObject pobjVault, List<FileInfo> pobjFilesInfo)
        {
            // Filled while walking the created objects; objDocVersionIF is needed later as end 2
            // of each file's composition relationship.
            SPF.Client.Schema.Interface.ISPFDocumentMaster objDocMasterIF = null;
            SPF.Client.Schema.Interface.ISPFDocumentRevision objDocRevIF = null;
            SPF.Client.Schema.Interface.ISPFDocumentVersion objDocVersionIF = null;
            try
            {
              
                // Only the first match ([0]) is used, so a class name with no IClassDef object
                // fails at the indexing below.
                SPF.Client.Schema.Collection.IObjectDictionary objectsNotifications = _loginUser.SPFSession.GetObjectsByName(docVersionClassDef, "IClassDef");

                SPF.Client.Schema.Interface.IClassDef classdefIF = (SPF.Client.Schema.Interface.IClassDef)objectsNotifications[0].Interfaces["IClassDef"];

                // The new objects come back in a dictionary that the loop below inspects one by
                // one.
                SPF.Client.Schema.Collection.IObjectDictionary objDocContainer = classdefIF.Create();

                // These relationship wrappers are added to the container only after the loop
                // finishes, so the container does not change while it is being enumerated.
                SPF.Client.Schema.Interface.IRel objDocRevDocMasterRelIF = null;
                SPF.Client.Schema.Interface.IRel objDocRevRevSchemeRelIF = null;
                SPF.Client.Schema.Interface.IRel objDocClassificationRelIF = null;
                SPF.Client.Schema.Interface.IRel objDocGroupRelIF = null;
                SPF.Client.Schema.Interface.IRel objDocRevVersionRelIF = null;

                SPF.Client.Schema.Collection.IObjectEnumerator objDocEnumerator = objDocContainer.GetEnumerator();
                while (objDocEnumerator.MoveNext())
                {
                    SPF.Client.Schema.Interface.IObject objDocItem = objDocEnumerator.Value;
                    // Branches are tested in order, so an item carrying the master interface is
                    // not treated as a revision or version.
                    if (objDocItem.Interfaces.Contains("ISPFDocumentMaster"))
                    {
                        // The state is set through the ISPFDocument interface, not the master
                        // interface, which the code assumes is also present.
                        objDocItem.Interfaces["ISPFDocument"].Properties["SPFDocState"].SetValue("e1DocStateISSUED");
                        // The interface is added before the classification relationship below is
                        // created.
                        EnsureAdditionalInterface(objDocItem, "ISPFClassifiedItem");

                        if (pobjClassification != null)
                            objDocClassificationRelIF = SPF.Client.Schema.Utilities.CreateRel(_loginUser.SPFSession, "SPFPrimaryClassification", pobjClassification, objDocItem, "15");

                        // A null list skips this step; names already present, or null or empty
                        // ones, are ignored by EnsureAdditionalInterface.
                        if (pobjMasterInterfaces!=null)
                        {
                            foreach (string strInterface in pobjMasterInterfaces)
                                EnsureAdditionalInterface(objDocItem, strInterface);
                        }

                        objDocMasterIF = (SPF.Client.Schema.Interface.ISPFDocumentMaster)objDocItem.Interfaces["ISPFDocumentMaster"];
                    }
                    else if (objDocItem.Interfaces.Contains("ISPFDocumentRevision"))
                    {
                        // Current major and minor are passed as empty strings, whereas the revise
                        // path passes the current revision's values; the scheme's returned
                        // NextMajor and NextMinor are written below.
                        SPF.Client.Schema.Interface.RevSchemeValues objRevSchemeValues = ((SPF.Client.Schema.Interface.ISPFRevisionScheme)pobjRevScheme.Interfaces["ISPFRevisionScheme"]).GetNextMajorMinorValues(objDocItem, "", "", false);
                        string strMajorRev = objRevSchemeValues.NextMajor;
                        string strMinorRev = objRevSchemeValues.NextMinor;
                        objDocItem.Interfaces["ISPFDocumentRevision"].Properties["SPFMajorRevision"].SetValue(strMajorRev);
                        objDocItem.Interfaces["ISPFDocumentRevision"].Properties["SPFMinorRevision"].SetValue(strMinorRev);
                        // The new revision starts as the current one, so
                        // GetDocumentCurrentRevision can find it later.
                        objDocItem.Interfaces["ISPFDocumentRevision"].Properties["SPFRevState"].SetValue("e1CURRENT");

                        // The revision is end 1 and the scheme end 2, the direction
                        // GetRevisionScheme reads back.
                        objDocRevRevSchemeRelIF = SPF.Client.Schema.Utilities.CreateRel(_loginUser.SPFSession, "SPFDocRevisionRevisionScheme", objDocItem, pobjRevScheme, "10");

                        objDocRevIF = (SPF.Client.Schema.Interface.ISPFDocumentRevision)objDocItem.Interfaces["ISPFDocumentRevision"];

                    }
                    else if (objDocItem.Interfaces.Contains("ISPFDocumentVersion"))
                    {
                        if (pobjOwningGroup!=null)
                        {
                            // The version is end 1 and the group end 2, matching
                            // GetVersionOwningGroup.
                            objDocGroupRelIF = SPF.Client.Schema.Utilities.CreateRel(_loginUser.SPFSession, "SPFItemOwningGroup", objDocItem, pobjOwningGroup, "10");
                        }
                        objDocVersionIF = (SPF.Client.Schema.Interface.ISPFDocumentVersion)objDocItem.Interfaces["ISPFDocumentVersion"];
                    }

                    // Each non-relationship item (master, revision and version alike) gets the
                    // same name and description.
                    if (objDocItem.ClassDefinitionUID != "Rel")
                    {
                        objDocItem.Name = pstrName;
                        objDocItem.Description = pstrDescription;
                    }
                }

                if (objDocGroupRelIF != null)
                    objDocContainer.Add(objDocGroupRelIF.IObject);
                // Added without a null check; see the precondition on pobjRevScheme above.
                objDocContainer.Add(objDocRevRevSchemeRelIF.IObject);
                if (objDocClassificationRelIF != null)
                    objDocContainer.Add(objDocClassificationRelIF.IObject);
                if (objDocRevDocMasterRelIF != null)
                    objDocContainer.Add(objDocRevDocMasterRelIF.IObject);
                if (objDocRevVersionRelIF != null)
                    objDocContainer.Add(objDocRevVersionRelIF.IObject);


                // Each file adds four objects: the file, its file-type relationship, a composition
                // link to the version and a vault link. For example, two files add eight.
                if (pobjFilesInfo != null)
                {
                    foreach (FileInfo objFileInfo in pobjFilesInfo)
                    {
                        // Returns the new file object together with its file-type relationship;
                        // both are queued in the container.
                        SPF.Client.Schema.FileCreationResult objRENVATECFileResult = ProductsFormModule.CreateFileObject(_loginUser.SPFSession, "RENVATECFile", objFileInfo);

                        objDocContainer.Add(objRENVATECFileResult.File);
                        objDocContainer.Add(objRENVATECFileResult.RelFileFileType.IObject);

                        // Create ISPFFile Interface so that file can be uploaded
                        SPF.Client.Schema.Interface.ISPFFile objSPFFileIF = (SPF.Client.Schema.Interface.ISPFFile)objRENVATECFileResult.File.Interfaces["ISPFFile"];
                        // The file goes to pobjVault, the same object used as end 2 of the vault
                        // relationship below.
                        objSPFFileIF.UploadToLocalFileService(pobjVault);

                        // Create relationship between file to item version.
                        SPF.Client.Schema.Interface.IRel objSPFFileCompisitionREl = SPF.Client.Schema.Utilities.CreateRel(_loginUser.SPFSession, "SPFFileComposition", objSPFFileIF.IObject, objDocVersionIF.IObject);
                        objDocContainer.Add(objSPFFileCompisitionREl.IObject);

                        // Create relationship between file to vault.
                        SPF.Client.Schema.Interface.IRel objSPFFileVaultREl = SPF.Client.Schema.Utilities.CreateRel(_loginUser.SPFSession, "SPFFileVault", objSPFFileIF.IObject, pobjVault);
                        objDocContainer.Add(objSPFFileVaultREl.IObject);
                    }
                }

                // A new dictionary built here stays local, because the parameter is passed by
                // value; the caller then reaches the new objects only through the returned master.
                if (pobjDocumentContainer == null)
                {
                    SPF.Client.Administration.SPFSession objSession = _loginUser.SPFSession;
                    pobjDocumentContainer = new SPF.Client.Schema.Collection.ObjectDictionary(ref objSession);
                }
                // All created objects reach the caller's container together, after files are
                // processed.
                pobjDocumentContainer.AddRange(objDocContainer);

            }
            catch (Exception e)
            {
                throw e;
            }

            // Null if no created item carried ISPFDocumentMaster.
            return objDocMasterIF;
        }

        /// <summary>
        /// Does nothing for a null item, a null or empty name, or an interface already present.
        /// Otherwise it reads Interfaces[name, true], the only step here that can add the
        /// interface; the returned value is discarded.
        /// </summary>
        protected void EnsureAdditionalInterface(SPF.Client.Schema.Interface.IObject pobjItem, string pstrInterface)
        {
            if ((pobjItem != null) && (!string.IsNullOrEmpty(pstrInterface)) && (!pobjItem.Interfaces.Contains(pstrInterface)))
            {
                SPF.Client.Schema.Model.IInterface objInterface = null;
                objInterface = pobjItem.Interfaces[pstrInterface, true];
            }

        }

        /// <summary>
        /// Adds a new revision and version to pobjMasterToBeRevised and queues them, along with the
        /// now-superseded old revision, in pobjDocumentContainer. The master created by the class
        /// definition is only captured, never queued. Instead, the SPFDocumentRevisions
        /// relationship is pointed at the existing master, and name and description are copied from
        /// it. The master must have a current revision, because GetDocumentInfo dereferences it.
        /// </summary>
        protected void OnReviseDocument(SPF.Client.Schema.Collection.IObjectDictionary pobjDocumentContainer, string docVersionClassDef, 
                                        SPF.Client.Schema.Interface.ISPFDocumentMaster pobjMasterToBeRevised, List<FileInfo> pobjFilesInfo)
        {
            try
            {
                // A null container is replaced by a new dictionary bound to the session.
                if (pobjDocumentContainer == null)
                {
                    SPF.Client.Administration.SPFSession objSession = _loginUser.SPFSession;
                    pobjDocumentContainer = new SPF.Client.Schema.Collection.ObjectDictionary(ref objSession);
                }

                // Gathered before any object is built; the revision branch, the owning-group link
                // and the file vault all read from it.
                DocumentInfo objDocumentInfo = GetDocumentInfo(pobjMasterToBeRevised);

                // As in OnCreateDocument, only the first class definition with this name is used.
                SPF.Client.Schema.Collection.IObjectDictionary objectsNotifications = _loginUser.SPFSession.GetObjectsByName(docVersionClassDef, "IClassDef");

                SPF.Client.Schema.Interface.IClassDef classdefIF = (SPF.Client.Schema.Interface.IClassDef)objectsNotifications[0].Interfaces["IClassDef"];

                SPF.Client.Schema.Collection.IObjectDictionary objDocContainer = classdefIF.Create();

                SPF.Client.Schema.Interface.IRel objOwninggroupRelIF = null;
                SPF.Client.Schema.Interface.IRel objRevisionSchemeRelIF = null;
                SPF.Client.Schema.Interface.ISPFDocumentMaster objDocMasterIF = null;
                SPF.Client.Schema.Interface.ISPFDocumentRevision objDocRevIF = null;
                SPF.Client.Schema.Interface.ISPFDocumentVersion objDocVersionIF = null;

                SPF.Client.Schema.Collection.IObjectEnumerator objDocEnumerator = objDocContainer.GetEnumerator();
                while (objDocEnumerator.MoveNext())
                {
                    SPF.Client.Schema.Interface.IObject objDocItem = objDocEnumerator.Value;
                    
                    if (objDocItem.Interfaces.Contains("ISPFDocumentMaster"))
                    {
                        objDocMasterIF = (SPF.Client.Schema.Interface.ISPFDocumentMaster)objDocItem.Interfaces["ISPFDocumentMaster"];
                    }
                    else if (objDocItem.Interfaces.Contains("ISPFDocumentRevision"))
                    {
                        // The current revision's major and minor values are passed to the scheme,
                        // which returns the next pair for the new revision.
                        SPF.Client.Schema.Interface.ISPFDocumentRevision objIntDocRev = objDocumentInfo.CurrentRevision;
                        SPF.Client.Schema.Interface.ISPFRevisionScheme objIntDocRevSchemeIF = (SPF.Client.Schema.Interface.ISPFRevisionScheme)objDocumentInfo.RevisionScheme.Interfaces["ISPFRevisionScheme"];


                        SPF.Client.Schema.Interface.RevSchemeValues objRevSchemeValues = objIntDocRevSchemeIF.GetNextMajorMinorValues(objDocItem, objIntDocRev.SPFMajorRevision, objIntDocRev.SPFMinorRevision, false);
                        string strMajorRev = objRevSchemeValues.NextMajor;
                        string strMinorRev = objRevSchemeValues.NextMinor;
                        objDocItem.Interfaces["ISPFDocumentRevision"].Properties["SPFMajorRevision"].SetValue(strMajorRev);
                        objDocItem.Interfaces["ISPFDocumentRevision"].Properties["SPFMinorRevision"].SetValue(strMinorRev);
                        objDocItem.Interfaces["ISPFDocumentRevision"].Properties["SPFRevState"].SetValue("e1CURRENT");


                        // After this, GetDocumentCurrentRevision skips the old revision, because
                        // it ignores "e1SUPERSEDED".
                        objIntDocRev.SPFRevState = "e1SUPERSEDED";
                        objIntDocRev.SPFRevUnderChangeInSameConfig = true;


                        if (objDocumentInfo.RevisionScheme != null)
                            objRevisionSchemeRelIF = SPF.Client.Schema.Utilities.CreateRel(_loginUser.SPFSession, "SPFDocRevisionRevisionScheme", objDocItem, objDocumentInfo.RevisionScheme, "10");

                        objDocRevIF = (SPF.Client.Schema.Interface.ISPFDocumentRevision)objDocItem.Interfaces["ISPFDocumentRevision"];

                        // The old revision is queued so its changed state travels with the new
                        // objects.
                        pobjDocumentContainer.Add(objIntDocRev.IObject);
                        pobjDocumentContainer.Add(objDocItem);
                        if (objRevisionSchemeRelIF != null)
                            pobjDocumentContainer.Add(objRevisionSchemeRelIF.IObject);

                    }
                    else if (objDocItem.Interfaces.Contains("ISPFDocumentVersion"))
                    {
                        // The owning group is copied from the master's latest version; if there is
                        // none, no relationship is made.
                        if (objDocumentInfo.OwningGroup != null)
                            objOwninggroupRelIF = SPF.Client.Schema.Utilities.CreateRel(_loginUser.SPFSession, "SPFItemOwningGroup", objDocItem, objDocumentInfo.OwningGroup, "10");

                        objDocVersionIF = (SPF.Client.Schema.Interface.ISPFDocumentVersion)objDocItem.Interfaces["ISPFDocumentVersion"];
                        pobjDocumentContainer.Add(objDocItem);
                        if (objOwninggroupRelIF != null)
                            pobjDocumentContainer.Add(objOwninggroupRelIF.IObject);
                    }
                    else if (objDocItem.ClassDefinitionUID == "Rel")
                    {
                        SPF.Client.Schema.Interface.IRel objRelIF =  (SPF.Client.Schema.Interface.IRel)objDocItem.Interfaces["IRel"];

                        if (objRelIF.DefUID == "SPFDocumentRevisions")
                        {
                            // End 1 is moved from the freshly created master to the existing one,
                            // attaching the new revision to it.
                            objRelIF.UID1 = pobjMasterToBeRevised.IObject.UID;
                            pobjDocumentContainer.Add(objRelIF.IObject);
                        }
                        else if (objRelIF.DefUID == "SPFRevisionVersions")
                            pobjDocumentContainer.Add(objDocItem);
                    }

                    // Relationships and the new master are excluded; the revision and version take
                    // the existing master's name and description.
                    if (objDocItem.ClassDefinitionUID != "Rel" && !objDocItem.Interfaces.Contains("ISPFDocumentMaster"))
                    {
                        objDocItem.Name = pobjMasterToBeRevised.IObject.Name;
                        objDocItem.Description = pobjMasterToBeRevised.IObject.Description;
                    }
                    
                }


                if (pobjFilesInfo != null)
                {

                    // This is the vault of the latest version's files, or the default vault when
                    // none of them has one.
                    SPF.Client.Schema.Interface.IObject objDocumentVault = objDocumentInfo.Vault;
                    foreach (FileInfo objFileInfo in pobjFilesInfo)
                    {
                        SPF.Client.Schema.FileCreationResult objRENVATECFileResult = ProductsFormModule.CreateFileObject(_loginUser.SPFSession, "RENVATECFile", objFileInfo);

                        pobjDocumentContainer.Add(objRENVATECFileResult.File);
                        pobjDocumentContainer.Add(objRENVATECFileResult.RelFileFileType.IObject);

                        // Create ISPFFile Interface so that file can be uploaded
                        SPF.Client.Schema.Interface.ISPFFile objSPFFileIF = (SPF.Client.Schema.Interface.ISPFFile)objRENVATECFileResult.File.Interfaces["ISPFFile"];
                        objSPFFileIF.UploadToLocalFileService(objDocumentVault);

                        // Create relationship between file to item version.
                        SPF.Client.Schema.Interface.IRel objSPFFileCompisitionREl = SPF.Client.Schema.Utilities.CreateRel(_loginUser.SPFSession, "SPFFileComposition", objSPFFileIF.IObject, objDocVersionIF.IObject);
                        pobjDocumentContainer.Add(objSPFFileCompisitionREl.IObject);


                        // Create relationship between file to vault.
                        SPF.Client.Schema.Interface.IRel objSPFFileVaultREl = SPF.Client.Schema.Utilities.CreateRel(_loginUser.SPFSession, "SPFFileVault", objSPFFileIF.IObject, objDocumentVault);
                        pobjDocumentContainer.Add(objSPFFileVaultREl.IObject);
                    }

                }

            }
            catch (Exception e)
            {
                
                throw e;
            }
        }

        /// <summary>
        /// Sorts the master's revisions, then returns the first one whose state is neither
        /// "e1SUPERSEDED" nor "Superseded". It returns null when there are no revisions or all of
        /// them are superseded.
        /// </summary>
        protected SPF.Client.Schema.Interface.ISPFDocumentRevision GetDocumentCurrentRevision(SPF.Client.Schema.Interface.ISPFDocumentMaster pobjDocumentMaster)
        {
            SPF.Client.Schema.Collection.IObjectDictionary objDocumentRevisions = pobjDocumentMaster.GetDocumentRevisions();
            objDocumentRevisions.Sort();
            SPF.Client.Schema.Collection.IObjectEnumerator objRevisionEnumerator = objDocumentRevisions.GetEnumerator();
            while (objRevisionEnumerator.MoveNext())
            {
                SPF.Client.Schema.Interface.ISPFDocumentRevision objDocRevision = (SPF.Client.Schema.Interface.ISPFDocumentRevision)objRevisionEnumerator.Value.Interfaces["ISPFDocumentRevision"];
                if (objDocRevision.SPFRevState != "e1SUPERSEDED" && objDocRevision.SPFRevState != "Superseded")
                {
                    return objDocRevision;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads SPFDocRevisionRevisionScheme relationships where the revision is end 1 and returns
        /// the first end 2, or null when there is none.
        /// </summary>
        internal SPF.Client.Schema.Interface.IObject GetRevisionScheme(SPF.Client.Schema.Interface.ISPFDocumentRevision pobjDocumentRevision)
        {
            SPF.Client.Schema.Interface.IObject objRevisionScheme = null;
            SPF.Client.Schema.Collection.IObjectDictionary objectDictionary = pobjDocumentRevision.IObject.GetEnd1Relationships().GetRels("SPFDocRevisionRevisionScheme").GetEnd2s();

            
            if (objectDictionary.Count > 0)
                objRevisionScheme = objectDictionary[0];
            return objRevisionScheme;
        }

        /// <summary>
        /// Same pattern as GetRevisionScheme, using SPFItemOwningGroup on the version.
        /// </summary>
        internal SPF.Client.Schema.Interface.IObject GetVersionOwningGroup(SPF.Client.Schema.Interface.ISPFDocumentVersion pobjDocumentVersion)
        {
            SPF.Client.Schema.Interface.IObject objOwningGroup = null;
            SPF.Client.Schema.Collection.IObjectDictionary objectDictionary = pobjDocumentVersion.IObject.GetEnd1Relationships().GetRels("SPFItemOwningGroup").GetEnd2s();

            if (objectDictionary.Count > 0)
                objOwningGroup = objectDictionary[0];
            return objOwningGroup;
        }

        /// <summary>
        /// Walks the files composed into the version and returns the vault of the first file that
        /// has an SPFFileVault link. It returns null when no file has one.
        /// </summary>
        internal SPF.Client.Schema.Interface.IObject GetDocumentVault(SPF.Client.Schema.Interface.ISPFDocumentVersion pobjDocumentVersion)
        {
            SPF.Client.Schema.Interface.ISPFFileComposition objFileComposition = (SPF.Client.Schema.Interface.ISPFFileComposition)pobjDocumentVersion.IObject.Interfaces["ISPFFileComposition"];
            SPF.Client.Schema.Collection.IObjectDictionary objectDictionary = objFileComposition.GetAllFiles();

            SPF.Client.Schema.Collection.IObjectEnumerator objFileEnumerator = objectDictionary.GetEnumerator();
            while (objFileEnumerator.MoveNext())
            {
                SPF.Client.Schema.Collection.IObjectDictionary objDocObjectDictionary = objFileEnumerator.Value.GetEnd1Relationships().GetRels("SPFFileVault").GetEnd2s();
                if (objDocObjectDictionary.Count > 0)
                    return objDocObjectDictionary[0];
            }
            return null;
        }

        /// <summary>
        /// Each step uses the previous result, so the order is fixed: a null current revision makes
        /// GetRevisionScheme throw. A version whose files have no vault falls back to
        /// GetDefaultVault.
        /// </summary>
        protected DocumentInfo GetDocumentInfo(SPF.Client.Schema.Interface.ISPFDocumentMaster pobjDocMaster)
        {
            DocumentInfo objDocMasterInfo = new DocumentInfo();
            objDocMasterInfo.DocumentMaster = pobjDocMaster;

            objDocMasterInfo.CurrentRevision = GetDocumentCurrentRevision(pobjDocMaster);
            objDocMasterInfo.RevisionScheme = GetRevisionScheme(objDocMasterInfo.CurrentRevision);
            objDocMasterInfo.LatestVersion = objDocMasterInfo.CurrentRevision.GetDocumentVersion();

            objDocMasterInfo.OwningGroup = GetVersionOwningGroup(objDocMasterInfo.LatestVersion);
            objDocMasterInfo.Vault = GetDocumentVault(objDocMasterInfo.LatestVersion);
            if (objDocMasterInfo.Vault == null)
                objDocMasterInfo.Vault = GetDefaultVault();
            return objDocMasterInfo;
        }

        /// <summary>
        /// Fetches the object by UID in the ADMIN domain once; a null result is not cached, so
        /// later calls query again.
        /// </summary>
        internal SPF.Client.Schema.Interface.IObject GetDefaultVault()
        {
            if (_defaultVault == null)
                _defaultVault = _loginUser.SPFSession.GetObjectByUIDAndDomain("VLT_RENVATECVault", "ADMIN");
            return _defaultVault;
        }
        
        /// <summary>
        /// Same lazy lookup as GetDefaultVault, for the default revision scheme.
        /// </summary>
        internal SPF.Client.Schema.Interface.IObject GetDefaultRevisionScheme()
        {
            if (_defaultRevisionScheme == null)
                _defaultRevisionScheme = _loginUser.SPFSession.GetObjectByUIDAndDomain("RS_RevA01", "ADMIN");
            return _defaultRevisionScheme;
        }

        /// <summary>
        /// Same lazy lookup as GetDefaultVault, for the default owning group.
        /// </summary>
        internal SPF.Client.Schema.Interface.IObject GetDefaultOwningGroup()
        {
            if (_detDefaultOwningGroup == null)
                _detDefaultOwningGroup = _loginUser.SPFSession.GetObjectByUIDAndDomain("DAG_ADMIN", "ADMIN");
            return _detDefaultOwningGroup;
        }
        #region Private Methods
        
        /// <summary>
        /// Unlike the others, this one looks up its UID in the SPFREFERENCE domain.
        /// </summary>
        internal SPF.Client.Schema.Interface.IObject GetConfigurationTop()
        {
            if (_configurationTop == null)
                _configurationTop = _loginUser.SPFSession.GetObjectByUIDAndDomain("CF_ConfigurationTop", "SPFREFERENCE");
            return _configurationTop;
        }

        #endregion Private Methods

        #endregion Protected Methods
    }
}
