/*
 * These static entry points look up and create CAD products, parts, revisions and inspection plans
 * on the server. Lookups by product ID go through CADInterfaceHelper.GetPartMasterByProductID, and
 * revisions are found by UID in the SPFAUTHORING domain. Creating a part and creating a revision
 * both run through OnCreatePartRevision. It builds a fresh master, revision and version set from
 * the SPFDesignDocVersion class definition and rewires that set onto an existing master when one
 * is given. It then attaches an uploaded CAD file and an optional myVR view, and submits
 * everything in one WizardProcessor request. Inspection plans are built in a container and
 * submitted the same way, while updates upload a file and call a dedicated server request.
 */
using System;
using System.Collections.Generic;
using SPF.Client;
using SPF.Client.Schema;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;
using SPF.Client.Administration;
using System.IO;
using System.Windows.Forms;
using SPFStoneNet.Domain.EnterpriseVersionManagerRules;
using SPFAuthoring.Common;
using SPFAuthoring.Common.Email;
using Helpers;

namespace ProductModel.CADModels
{
    public static class VODHelper
    {
        /// <summary>
        /// Returns null when no master has this product ID. The constructor gets the master's name
        /// before the product ID, the reverse of the order used for CADPart below.
        /// </summary>
        public static CADProduct GetCADProductByID(RENVATECLoginUser loginUser, string productID)
        {
            IObject productMaster = CADInterfaceHelper.GetPartMasterByProductID(loginUser.SPFSession, productID);
            if(productMaster != null)
                return new CADProduct(loginUser, productMaster.Name, productMaster.Interfaces["IMMSExternalProduct"].Properties["RENVATECProductProductID"].ToDisplayString());
            return null;
        }

        public static CADPart GetCADPartByID(RENVATECLoginUser loginUser, string productID)
        {
            IObject partMaster = CADInterfaceHelper.GetPartMasterByProductID(loginUser.SPFSession, productID);
            if(partMaster != null)
            {
                CADPart cadPart = new CADPart(loginUser, partMaster.Interfaces["IMMSExternalProduct"].Properties["RENVATECProductProductID"].ToDisplayString(), partMaster.Name);
                cadPart.ComplexDocument = new SPFComplexDocument(partMaster);
                // IsTopLine is false when either the assembly interface or its top-line property
                // is missing, and otherwise takes the property's boolean value.
                cadPart.IsTopLine = partMaster.Interfaces["IMMSAssembly"]!=null && partMaster.Interfaces["IMMSAssembly"].Properties["RENVATECAssemblyIsTopLine"]!=null ? partMaster.Interfaces["IMMSAssembly"].Properties["RENVATECAssemblyIsTopLine"].ToBoolean() : false;
                return cadPart;
            }
            return null;
        }

        public static CADRevision GetCADRevisionByID(RENVATECLoginUser loginUser, string partRevisionID)
        {
            // The given ID is treated as an object UID in the fixed SPFAUTHORING domain; null is
            // returned when nothing is found.
            IObject partRevision = loginUser.SPFSession.GetObjectByUIDAndDomain(partRevisionID, "SPFAUTHORING");
            if(partRevision != null)
                return new CADRevision(loginUser, partRevision);
            return null;
        }

        /// <summary>
        /// With no existing master, the new product gets a generated GUID as its product ID, and
        /// the revision level starts from empty previous values.
        /// </summary>
        public static CADRevision CreatePart(RENVATECLoginUser loginUser, string partRevisionID, string partName, string cadFile, string objViewFile)
        {
            return OnCreatePartRevision(loginUser, null, partRevisionID, partName, cadFile, objViewFile);
        }

        /// <summary>
        /// This call is idempotent per revision UID. If partRevisionID already exists, that
        /// revision is returned and nothing is created or uploaded. The empty part name makes the
        /// new objects take the existing master's name.
        /// </summary>
        public static CADRevision CreatePartRevision(RENVATECLoginUser loginUser, string productID, string partRevisionID, string cadFile, string objViewFile)
        {
            IObject partMaster = CADInterfaceHelper.GetPartMasterByProductID(loginUser.SPFSession, productID);
            if (partMaster == null)
                throw new Exception("Product with the specified product ID doesn't exists, product ID = " + productID);

            CADRevision cadRevision = GetCADRevisionByID(loginUser, partRevisionID);
            if(cadRevision!=null)
                return cadRevision;

            return OnCreatePartRevision(loginUser, partMaster, partRevisionID, string.Empty, cadFile, objViewFile);
        }

        static CADRevision OnCreatePartRevision(RENVATECLoginUser loginUser, IObject partMaster, string partRevisionID, string partName, string cadFile, string objViewFile)
        {
            try 
            {
                //We must have either a CAD or OBJ or both file.
                if ((string.IsNullOrEmpty(cadFile) || !File.Exists(cadFile)) && (string.IsNullOrEmpty(objViewFile) || !File.Exists(objViewFile))) 
                    throw new Exception("At least a CAD file or an OBJ file is required to create a Part.");

                SPFSession spfSession = loginUser.SPFSession;
                ObjectDictionary dataContainer = new ObjectDictionary(ref spfSession);

                // The first class definition with this name is used; indexing [0] assumes at least
                // one exists.
                IObjectDictionary dictDocVers = spfSession.GetObjectsByName("SPFDesignDocVersion", "IClassDef");
                IClassDef cdef = (IClassDef)dictDocVers[0].Interfaces["IClassDef"];
                // Create returns a whole generated set, including a master, a revision, a version
                // and relationship objects, which the loop below configures one by one.
                IObjectDictionary newObjs = cdef.Create();

                // The generated revision's original UID is kept so that relationships pointing at
                // it can be redirected after that UID is replaced with partRevisionID.
                string revisionPlaceholder = string.Empty;
                IObjectEnumerator dictEnum = newObjs.GetEnumerator();
                while (dictEnum.MoveNext())
                {
                    if (dictEnum.Value.Interfaces.Contains("ISPFDocumentRevision"))
                    {
                        revisionPlaceholder = dictEnum.Value.UID;
                        break;//Document revision will always be there
                    }
                }

                // A new product gets a fresh GUID; a new revision keeps its master's product ID,
                // which is then written onto the revision and the myVR view.
                string productID = partMaster == null ? Guid.NewGuid().ToString() : partMaster.Interfaces["IMMSExternalProduct"].Properties["RENVATECProductProductID"].ToDisplayString();

                string newMajorRev = string.Empty;
                string newMinorRev = string.Empty;

                IRel groupOwningRel = null;
                IRel docRevisionRevisionSchemaRelForNew = null;
                IRel classifiedItemRelNew = null;

                ISPFDocumentMaster cadPartMaster = null;
                ISPFDocumentRevision cadPartRevision = null;
                ISPFDocumentVersion cadFileDocVersion = null;
                ISPFDocumentRevision latestCADPartRevision = null;
                IObjectEnumerator objEnum = newObjs.GetEnumerator();
                while (objEnum.MoveNext())
                {
                    IObject obj = objEnum.Value;
                    IInterface interf = null;

                    if (obj.Interfaces.Contains("ISPFDocumentMaster"))
                    {
                        // For an existing master the generated master is left unconfigured, and it
                        // is later kept out of the submitted container.
                        if (partMaster != null)
                            cadPartMaster = (ISPFDocumentMaster)partMaster.Interfaces["ISPFDocumentMaster"];
                        else
                        {
                            // Only a brand-new master gets the document state, product ID and
                            // top-line flag, the classified-item interface and, when a
                            // classification is configured, a primary classification relationship.
                            obj.Interfaces["ISPFDocument"].Properties["SPFDocState"].SetValue(CADInterfaceHelper.getSPFDocState(loginUser));

                            obj.Interfaces["IMMSExternalProduct"].Properties["RENVATECProductProductID"].SetValue(productID);
                            obj.Interfaces["IMMSAssembly"].Properties["RENVATECAssemblyIsTopLine"].SetValue("True");
                            interf = obj.Interfaces["ISPFClassifiedItem", true];

                            if (CADInterfaceHelper.getClassification(loginUser) != null)
                            {
                                classifiedItemRelNew = Utilities.CreateRel(spfSession, "SPFPrimaryClassification", CADInterfaceHelper.getClassification(loginUser), obj, "15");
                            }

                            cadPartMaster = (ISPFDocumentMaster)obj.Interfaces["ISPFDocumentMaster"];
                        }
                    }
                    else if (obj.Interfaces.Contains("ISPFDocumentRevision"))
                    {
                        // This overwrites the placeholder UID, which is why the relationship
                        // branch below redirects any end that still holds the placeholder.
                        obj.Interfaces["IObject"].Properties["UID"].SetValue(partRevisionID);

                        if (partMaster != null)
                        {
                            // The next major and minor levels are derived from the latest existing
                            // revision. That revision is marked superseded and under change and is
                            // added to the submission later, so its update is sent in the same
                            // request.
                            latestCADPartRevision = CADInterfaceHelper.GetPartRevision((ISPFDocumentMaster)partMaster.Interfaces["ISPFDocumentMaster"]);
                            ISPFRevisionScheme revSch = (ISPFRevisionScheme)CADInterfaceHelper.getRevScheme(loginUser).Interfaces["ISPFRevisionScheme"];
                            RevSchemeValues revLevel = revSch.GetNextMajorMinorValues(obj, latestCADPartRevision.SPFMajorRevision, latestCADPartRevision.SPFMinorRevision, false);
                            newMajorRev = revLevel.NextMajor;
                            newMinorRev = revLevel.NextMinor;

                            latestCADPartRevision.SPFRevState = "e1SUPERSEDED";//Instead of Check2EdemasterNewUnacc, because Part Master already checked in wasn't being added to the ComplexDocument
                            latestCADPartRevision.SPFRevUnderChangeInSameConfig = true;
                        }
                        else
                        {
                            // With no earlier revision, the scheme is asked for the first levels
                            // by passing empty previous values.
                            RevSchemeValues revLevel = ((ISPFRevisionScheme)CADInterfaceHelper.getRevScheme(loginUser).Interfaces["ISPFRevisionScheme"]).GetNextMajorMinorValues(obj, "", "", false);
                            newMajorRev = revLevel.NextMajor;
                            newMinorRev = revLevel.NextMinor;
                        }

                        obj.Interfaces["ISPFDocumentRevision"].Properties["SPFMajorRevision"].SetValue(newMajorRev);
                        obj.Interfaces["ISPFDocumentRevision"].Properties["SPFMinorRevision"].SetValue(newMinorRev);
                        obj.Interfaces["ISPFDocumentRevision"].Properties["SPFRevState"].SetValue(CADInterfaceHelper.getSPFRevState(loginUser));

                        obj.Interfaces["IMMSExternalProductRevision"].Properties["ProductID"].SetValue(productID);
                        obj.Interfaces["IMMSExternalProductRevision"].Properties["ProductRevisionRevision"].SetValue(newMajorRev);

                        // The two-argument indexer is only reached when Contains reports the
                        // subscribable interface is missing.
                        if (!obj.Interfaces.Contains("ISPFSubscribableItem"))
                            interf = obj.Interfaces["ISPFSubscribableItem", true];

                        docRevisionRevisionSchemaRelForNew = Utilities.CreateRel(spfSession, "SPFDocRevisionRevisionScheme", obj, CADInterfaceHelper.getRevScheme(loginUser), "10");
                        cadPartRevision = (ISPFDocumentRevision)obj.Interfaces["ISPFDocumentRevision"];
                    }
                    else if (obj.Interfaces.Contains("ISPFDocumentVersion"))
                    {
                        // The owning-group relationship is only created when a group is
                        // configured.
                        if (CADInterfaceHelper.getOwningGroup(loginUser) != null)
                        {
                            groupOwningRel = Utilities.CreateRel(spfSession, "SPFItemOwningGroup", obj, CADInterfaceHelper.getOwningGroup(loginUser), "10");
                        }

                        cadFileDocVersion = (ISPFDocumentVersion)obj.Interfaces["ISPFDocumentVersion"];
                    }
                    else if (obj.ClassDefinitionUID == "Rel")
                    {
                        IRel rel = (IRel)obj.Interfaces["IRel"];
                        // Any relationship end that still holds the placeholder is pointed at the
                        // caller's revision UID.
                        if (rel.UID1 == revisionPlaceholder)
                            rel.UID1 = partRevisionID;
                        if (rel.UID2 == revisionPlaceholder)
                            rel.UID2 = partRevisionID;
                        
                        // For a new revision, the master-to-revision relationship is moved to the
                        // existing master, so the revision belongs to that master and not to the
                        // unused generated one.
                        if (partMaster != null && rel.DefUID == "SPFDocumentRevisions")
                            rel.UID1 = partMaster.UID;
                    }

                    if (obj.ClassDefinitionUID != "Rel")
                    {
                        //Set the name first only
                        if (!string.IsNullOrEmpty(partName))
                            obj.Name = partName;
                        else if (partMaster != null) //Same name for new revision
                            obj.Name = partMaster.Name;
                        else if(!string.IsNullOrEmpty(cadFile)) //Part name is first priority
                            obj.Name = Path.GetFileNameWithoutExtension(cadFile);
                        else if (!string.IsNullOrEmpty(objViewFile))//As OBJ file will be derived from the CAD file in CVNx system (e.g. CATIA to OBJ), so the .obj file name might be random.
                            obj.Name = Path.GetFileNameWithoutExtension(objViewFile);
                        
                        obj.Description = "";
                    }
                }

                // These relationships are created outside the generated set, so they are added to
                // it here to travel in the same submission.
                if (groupOwningRel != null)
                    newObjs.Add(groupOwningRel.IObject); //Only for new CAD part

                // This relationship is only assigned in the revision branch, so the generated set
                // must have contained a revision object.
                newObjs.Add(docRevisionRevisionSchemaRelForNew.IObject);
                if (classifiedItemRelNew != null)
                    newObjs.Add(classifiedItemRelNew.IObject); //Only for new CAD part
                //Update the latest CAD Part Revision for new revision
                if (partMaster != null && latestCADPartRevision != null)
                    newObjs.Add(latestCADPartRevision.IObject);

                if (partMaster == null)
                {
                    // Access restrictions are cleared only on a newly created master; an existing
                    // master keeps its settings.
                    cadPartMaster.IObject.Interfaces["IMMSAccessControl"].Properties["RENVATECScopeRestricted"].SetValue("False");
                    cadPartMaster.IObject.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"].SetValue("False");
                }

                IObject cadFileObj = null;
                if (!string.IsNullOrEmpty(cadFile) && File.Exists(cadFile))
                {
                    FileInfo fileInfo = new FileInfo(cadFile);
                    FileCreationResult cadFileCreationResult = ProductsFormModule.CreateFileObject(spfSession, "RENVATECFile", fileInfo);
                    // The CAD file interface is added only when the created file object lacks it.
                    if (!cadFileCreationResult.File.Interfaces.Contains("IMMSCADFile"))
                    {
                        IInterface interf = cadFileCreationResult.File.Interfaces["IMMSCADFile", true];
                    }

                    newObjs.Add(cadFileCreationResult.File);
                    newObjs.Add(cadFileCreationResult.RelFileFileType.IObject);

                    ISPFFile cadFileSPFFile = (ISPFFile)cadFileCreationResult.File.Interfaces["ISPFFile"];
                    // The file content is uploaded to the vault's file service here, before the
                    // metadata request below is sent.
                    FileHelper.UploadToLocalFileService(loginUser, cadFileSPFFile, CADInterfaceHelper.getVault(loginUser));

                    // The file is composed into the generated version and linked to the same vault
                    // it was uploaded to.
                    IRel cadFileComposedRevDocRel = Utilities.CreateRel(spfSession, "SPFFileComposition", cadFileSPFFile.IObject, cadFileDocVersion.IObject);
                    newObjs.Add(cadFileComposedRevDocRel.IObject);

                    IRel SPFFileVaultRelNew = Utilities.CreateRel(spfSession, "SPFFileVault", cadFileSPFFile.IObject, CADInterfaceHelper.getVault(loginUser));
                    newObjs.Add(SPFFileVaultRelNew.IObject);

                    cadFileObj = cadFileCreationResult.File;
                }

                // For a new revision, every object except those with a document master interface
                // is copied, which drops the generated master. The superseded latest revision is a
                // revision, not a master, so it is still included.
                if (partMaster != null)
                {
                    IObjectEnumerator objContainerEnumerator = newObjs.GetEnumerator();
                    while (objContainerEnumerator.MoveNext())
                    {
                        if (!objContainerEnumerator.Value.Interfaces.Contains("ISPFDocumentMaster"))
                            dataContainer.Add(objContainerEnumerator.Value);
                    }
                }
                else
                    dataContainer.AddRange(newObjs);

                // The view is added to the container after the copy above, so it is part of the
                // submission. With no CAD file, cadFileObj is null and no file-to-view
                // relationship is made.
                if (!string.IsNullOrEmpty(objViewFile) && File.Exists(objViewFile))
                {
                    // The new major revision is passed as the product revision stored on the view.
                    CreateMyVRView(loginUser, dataContainer, cadFileObj, objViewFile, productID, newMajorRev);
                }

                // Scope and access level are attached to the existing master when one was given,
                // otherwise to the new one.
                CADInterfaceHelper.CreateDataAccessScope(loginUser, dataContainer, cadPartMaster.IObject, false, null);
                CADInterfaceHelper.CreateDataAccessLevel(loginUser, dataContainer, cadPartMaster.IObject, false, null);

                ServerRequest sr = spfSession.CreateRequest("WizardProcessor");
                sr.AddQueryElement(dataContainer.GetNode(NodeOutputTypes.Reply));
                sr.Execute();

                if (sr.HasFailures()) throw sr.GetFailureException();

                // The first created object with a revision interface is wrapped and returned. Null
                // is returned when the reply has no CreatedItems or none of them is a revision.
                if (sr.Response.SelectSingleNode("/Reply/Success/CreatedItems") != null)
                {
                    ObjectDictionary newObjects = spfSession.InstantiateContainer(sr.Response.SelectSingleNode("/Reply/Success/CreatedItems"));
                    IObjectEnumerator objEnumerator = newObjects.GetEnumerator();
                    while (objEnumerator.MoveNext())
                    {
                        if (objEnumerator.Value.Interfaces.Contains("ISPFDocumentRevision"))
                            return new CADRevision(loginUser, objEnumerator.Value);
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return null;
        }

        public static MeasurementRoutine CreateMeasurementRoutine(RENVATECLoginUser loginUser, CADRevision cadRevision, string routineName, string routineFile)
        {
            return null;
        }

        public static InspectionPlan CreateInspectionPlan(RENVATECLoginUser loginUser, CADRevision cadRevision, string inspectionPlanName, string inspectionPlanFile)
        {
            try
            {
                // The file must exist locally, because it is attached to the new plan before the
                // request is sent.
                if (string.IsNullOrEmpty(inspectionPlanFile) || !File.Exists(inspectionPlanFile))
                    throw new Exception("Inspection plan file name is either empty or file doesn't exist.");

                SPFSession spfSession = loginUser.SPFSession;
                ContainerObjectDictionary dataContainer = new ContainerObjectDictionary(ref spfSession);

                // Without a given name, the file's base name is used, e.g. "C:\plans\ip1.xml"
                // gives "ip1".
                string revName = string.IsNullOrEmpty(inspectionPlanName) ? Path.GetFileNameWithoutExtension(inspectionPlanFile) : inspectionPlanName;
                SPFComplexDocument complexDocument = new SPFComplexDocument(cadRevision.RevisionObject);
                RENVATECUtilsVersioning utilsVersioning = new RENVATECUtilsVersioning(loginUser);
                // The next version is computed for this plan name within the revision's product ID
                // and product revision. The same result then drives the object's version value and
                // the versioning step below.
                VersioningResult versioningResult = utilsVersioning.GetNextVersion(VersioningType.RENVATECInspectionPlanVersions, revName, complexDocument.ProductID, complexDocument.ProductRevision);
                IObject ipObject = ProductsFormModule.CreateNewAttachedObject(dataContainer, "RENVATECInspectionPlan", revName, complexDocument.ProductRevision, versioningResult.NextVersion, "");
                ProductsFormModule.HandleVersioning(dataContainer, versioningResult, ipObject, complexDocument.ProductID, complexDocument.ProductRevision);
                List<string> filesToAttach = new List<string>();
                filesToAttach.Add(inspectionPlanFile);
                ProductsFormModule.AttachPartFiles(loginUser, dataContainer, ipObject, filesToAttach);
                // Attaching the file and connecting the plan to the part revision both happen
                // inside the container, so one WizardProcessor request submits the plan, its file
                // and its link together.
                ProductsFormModule.ConnectNewObjectToPart(dataContainer, cadRevision.RevisionObject, ipObject);

                ServerRequest sr = spfSession.CreateRequest("WizardProcessor");
                sr.AddQueryElement(dataContainer.GetNode(NodeOutputTypes.Reply));
                sr.Execute();

                if (sr.HasFailures()) throw sr.GetFailureException();

                if (sr.Response.SelectSingleNode("/Reply/Success/CreatedItems") != null)
                {
                    ObjectDictionary newObjects = spfSession.InstantiateContainer(sr.Response.SelectSingleNode("/Reply/Success/CreatedItems"));
                    IObjectEnumerator objEnumerator = newObjects.GetEnumerator();
                    while (objEnumerator.MoveNext())
                    {
                        // The created plan is recognised by class and by the name given to
                        // ipObject; null is returned if no created item matches both.
                        if (objEnumerator.Value.ClassDefinitionUID == "RENVATECInspectionPlan" && objEnumerator.Value.Name==ipObject.Name)
                        {
                            return new InspectionPlan(cadRevision, objEnumerator.Value);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return null;
        }

        public static void UpdateInspectionPlan(RENVATECLoginUser loginUser, string inspectionPlanUID, string inspectionPlanFile)
        {
            // Both checks run before anything is uploaded, so invalid input sends nothing to the
            // server.
            if (string.IsNullOrEmpty(inspectionPlanUID))
                throw new Exception("Inspection plan UID can't be empty.");

            if (string.IsNullOrEmpty(inspectionPlanFile) || !File.Exists(inspectionPlanFile))
                throw new Exception("Inspection plan file is required but null or doesn't exist.");

            // The file is uploaded first, and the name returned by the upload, not the local path,
            // is what the update request refers to.
            string uploadedFile = ProductsFormModule.UploadFileToServer(loginUser.SPFSession, inspectionPlanFile);
            ServerRequest sr = loginUser.SPFSession.CreateRequest("RENVATECUpdateInspectionPlanFromFile");
            sr.AddQueryElement("InspectionPlanUID", inspectionPlanUID);
            sr.AddQueryElement("FileName", uploadedFile);
            try
            {
                HelperModule.ExecuteServerRequest(sr);
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        static void CreateMyVRView(RENVATECLoginUser loginUser, ObjectDictionary dataContainer, IObject cadFile, string objViewFile, string productID, string productRevision)
        {
            // The name returned by UploadViewFile replaces the GUID name and is what the view
            // stores as its remote file name, while the view object itself is named after the
            // original file.
            string fileName = Guid.NewGuid().ToString() + Path.GetExtension(objViewFile);//Upload with a GUID name
            fileName = ProductsFormModule.UploadViewFile(loginUser, "myVR", objViewFile, fileName);

            IObject myVRViewObj = Utilities.CreateObject(loginUser.SPFSession, "MMSmyVRView", Path.GetFileName(objViewFile), "");
            myVRViewObj.Interfaces["IMMSmyVRView"].Properties["MMSmyVRViewRemoteFileName"].SetValue(fileName);
            myVRViewObj.Interfaces["IMMSmyVRView"].Properties["MMSmyVRViewProductID"].SetValue(productID);
            myVRViewObj.Interfaces["IMMSmyVRView"].Properties["MMSmyVRViewProductRevision"].SetValue(productRevision);
            // The view is only added to the caller's container; it reaches the server with that
            // container's WizardProcessor request.
            dataContainer.Add(myVRViewObj);
            // The file-to-view relationship is only made when a CAD file object was created in the
            // same call.
            if (cadFile != null)
            {
                IRel fileMyVRViewRelNew = Utilities.CreateRel(loginUser.SPFSession, "RENVATECFilemyVRView", cadFile, myVRViewObj);
                dataContainer.Add(fileMyVRViewRelNew.IObject);
            }
        }
    }
}
