/*
 * Builds new SPF objects in a ContainerObjectDictionary, adds their properties, relationships and
 * files, and sends the whole container to the server in one "WizardProcessor" request. It then
 * picks the created object out of the reply's CreatedItems. ObjectCreator wraps one new object and
 * its container. ObjectsCreator merges several such containers so they commit together.
 * ObjectsHelper holds static builders for factories, users and machines, plus the shared steps
 * they use: writing properties, linking relationships, attaching files and committing. Each
 * builder fills a fresh container, calls CommitData (which throws when the server reports
 * failures), and scans the instantiated reply objects by class definition UID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;

using SPF;
using SPF.Client.Schema;
using SPF.Client.Schema.Interface;
using SPF.Client.Administration;
using SPF.Client.Schema.Collection;
using SPF.Client.Configuration;

namespace Helpers
{
    /// <summary>
    /// Holds one new object inside its own container. Callers add interfaces, properties,
    /// relationships or a file, then call Commit, or pass the instance to ObjectsCreator.AddObject
    /// so that several objects commit in one request.
    /// </summary>
    public class ObjectCreator
    {
        SPF.Client.Schema.Interface.IObject _newObject = null;
        ContainerObjectDictionary _dataContainer = null;
        /// <summary>
        /// Cached vault for file attaching. It stays null until the Vault getter finds one on the
        /// server or AttachFile(vault, ...) assigns one.
        /// </summary>
        SPF.Client.Schema.Interface.IObject _vault = null;

        /// <summary>
        /// Every constructor creates a fresh container from the session passed by ref, so each
        /// ObjectCreator commits independently unless merged. This overload gives the object an
        /// empty description.
        /// </summary>
        public ObjectCreator(SPFSession spfSession, string classDef, string objectName)
        {
            _dataContainer = new ContainerObjectDictionary(ref spfSession);
            _newObject = _dataContainer.CreateObject(classDef, objectName, "");
        }
        public ObjectCreator(SPFSession spfSession, string classDef, string objectName, string objectDesc)
        {
            _dataContainer = new ContainerObjectDictionary(ref spfSession);
            _newObject = _dataContainer.CreateObject(classDef, objectName, objectDesc);
        }
        /// <summary>
        /// Passes objectUID as an extra first argument to the four-argument CreateObject, ahead of
        /// name and description.
        /// </summary>
        public ObjectCreator(SPFSession spfSession, string classDef, string objectName, string objectDesc, string objectUID)
        {
            _dataContainer = new ContainerObjectDictionary(ref spfSession);
            _newObject = _dataContainer.CreateObject(classDef, objectUID, objectName, objectDesc);
        }

        /// <summary>
        /// Lazily sends a "GetVaultForNewFile" request whose query element is this container's XML
        /// node. It caches the first object of the returned container. If that container is empty,
        /// _vault stays null, and the next read asks the server again.
        /// </summary>
        public SPF.Client.Schema.Interface.IObject Vault
        {
            get
            {
                if (_vault == null)
                {
                    // Get Vault

                    // ServerRequest process.
                    ServerRequest objRequest = new ServerRequest(((ObjectDictionary)_dataContainer).SPFSession, "GetVaultForNewFile");
                    objRequest.AddQueryElement(((ObjectDictionary)_dataContainer).GetNode());
                    objRequest.Execute();

                    // The reply must contain /Reply/Container; InstantiateContainer turns that
                    // node into an ObjectDictionary.
                    XmlNode xmlContainerNode = objRequest.Response.SelectSingleNode(@"/Reply/Container");
                    ObjectDictionary cdContainer = ((ObjectDictionary)_dataContainer).SPFSession.InstantiateContainer(xmlContainerNode);
                    if (cdContainer.Count > 0)
                        _vault = cdContainer[0] as SPF.Client.Schema.Interface.IObject;
                }
                return _vault;
            }
        }
        public SPF.Client.Schema.Interface.IObject NewObject
        {
            get
            {
                return _newObject;
            }
        }
        public ContainerObjectDictionary Container
        {
            get
            {
                return _dataContainer;
            }
        }
        /// <summary>
        /// The Contains check makes repeated calls with the same interface name harmless: the
        /// interface is added only once.
        /// </summary>
        public void AddInterface(string interfaceDefName)
        {
            if (!_newObject.Interfaces.Contains(interfaceDefName))
                _newObject.Interfaces.Add(interfaceDefName);
        }
        /// <summary>
        /// Both the interface and the property are looked up by name, so the interface must already
        /// be on the object, either from its class or through AddInterface. The value is always
        /// passed as a string.
        /// </summary>
        public void AddProperty(string interfaceDefname, string propertyDefName, string value)
        {
            _newObject.Interfaces[interfaceDefname].Properties[propertyDefName].SetValue(value);
        }

        /// <summary>
        /// Passes the cached _vault field, not the Vault getter. The overload below stores that
        /// value back and then reads Vault, which queries the server only while it is still null.
        /// </summary>
        public void AttachFile(string fileNameFullPath)
        {
            AttachFile(_vault, fileNameFullPath);
        }
        /// <summary>
        /// Adds ISPFFileComposition before attaching, because the file is linked to this object
        /// through SPFFileComposition. A null vault makes the Vault getter fetch one. The file
        /// object, its relationships and the upload are handled by ObjectsHelper.AttachFile on this
        /// same container.
        /// </summary>
        public void AttachFile(SPF.Client.Schema.Interface.IObject vault, string fileNameFullPath)
        {
            AddInterface("ISPFFileComposition");

            _vault = vault;
            ObjectsHelper.AttachFile(_dataContainer, _newObject, Vault, new FileInfo(fileNameFullPath));
        }
        public void AddEnd2Relationship(string relDefUID, SPF.Client.Schema.Interface.IObject end2Object)
        {
            // The new object becomes end 1 and the given object end 2; AddEnd1Relationship below
            // uses the reverse order.
            _dataContainer.CreateRel(relDefUID, _newObject, end2Object);            
        }
        public void AddEnd1Relationship(string relDefUID, SPF.Client.Schema.Interface.IObject end1Object)
        {
            _dataContainer.CreateRel(relDefUID, end1Object, _newObject);
        }

        /// <summary>
        /// Commits the container through CommitData, which throws on reported failures. It then
        /// instantiates every CreatedItems entry and returns the first one whose class definition
        /// UID and name both equal the new object's. Matching on both is needed because the reply
        /// can also hold other items created in this container, such as the file object from
        /// AttachFile. Returns null when there is no CreatedItems node or no match.
        /// </summary>
        public SPF.Client.Schema.Interface.IObject  Commit()
        {
            XmlDocument commitResponse = ObjectsHelper.CommitData(_dataContainer);
            if (commitResponse.SelectSingleNode(@"/Reply/Success/CreatedItems") != null)
            {
                ObjectDictionary createdObjects = _dataContainer.SPFSession.InstantiateObjects(commitResponse.SelectNodes(@"/Reply/Success/CreatedItems/*"));
                IObjectEnumerator enumerator = createdObjects.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // in created objects, the one with same class definition and name is our new object
                    if (enumerator.Value.ClassDefinitionUID == _newObject.ClassDefinitionUID &&
                        enumerator.Value.Name == _newObject.Name)
                        return enumerator.Value;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Static builders, each of which fills its own container and commits it once, plus the helper
    /// steps they share with ObjectCreator.
    /// </summary>
    public static class ObjectsHelper
    {
        /// <summary>
        /// Requires a non-empty factory name. It uploads the picture when that file exists and
        /// creates an SPFPlant with IMMSFactory properties. It links the plant into the login
        /// user's configuration tree and active status, and adds a new vault for the factory beside
        /// the general vault. After the commit, the first created SPFPlant is wrapped in
        /// RENVATECFactory; otherwise the result is null.
        /// </summary>
        public static RENVATECFactory CreateFactory(RENVATECLoginUser loginUser, string FactoryName, string Address = null, string ContactName = null, string PhoneNumber = null,
            string PictureFile = null, string DownloadPath = null, string MachineExpWarningDays = null, string ProductionRate = null, string ProductionCurrency = null)
        {
            try
            {
                if (string.IsNullOrEmpty(FactoryName))
                    throw new Exception("Factory name cannot be empty.");

                // pictureUID stays empty when no picture path is given or the file does not exist,
                // and SetPropertyValue then skips the picture property because the string is
                // empty.
                string pictureUID = string.Empty;
                if (!string.IsNullOrEmpty(PictureFile) && File.Exists(PictureFile))
                    pictureUID = HelperModule.UploadPictureFile(loginUser, PictureFile);


                SPFSession spfSession = loginUser.SPFSession;
                ContainerObjectDictionary cdContainer = new ContainerObjectDictionary(ref spfSession);

                IObject objFactory = cdContainer.CreateObject("SPFPlant", FactoryName, "");
                SetPropertyValue(objFactory, "IMMSFactory", "RENVATECFactoryAddress", typeof(string), Address);
                SetPropertyValue(objFactory, "IMMSFactory", "RENVATECFactoryContactName", typeof(string), ContactName);
                SetPropertyValue(objFactory, "IMMSFactory", "RENVATECFactoryPhoneNumber", typeof(string), PhoneNumber);
                SetPropertyValue(objFactory, "IMMSFactory", "RENVATECFactoryPictureFile", typeof(string), pictureUID);
                SetPropertyValue(objFactory, "IMMSFactory", "RENVATECFactoryDownloadPath", typeof(string), DownloadPath);
                // MachineExpWarningDays arrives as a string. SetPropertyValue uses the type
                // argument only to special-case DateTime, so the string is written exactly as
                // given.
                SetPropertyValue(objFactory, "IMMSFactory", "RENVATECFactoryMachineExpWarningDays", typeof(Int32), MachineExpWarningDays);
                SetPropertyValue(objFactory, "IMMSFactory", "RENVATECFactoryProductionRate", typeof(string), ProductionRate);
                SetPropertyValue(objFactory, "IMMSFactory", "RENVATECFactoryProductionCurrency", typeof(string), ProductionCurrency);

                // relationships
                CreateRelationship(cdContainer, "SPFConfigurationTree", loginUser.ConfigurationTop, objFactory);
                // ConfigurationTop is end 1 and the plant end 2 of SPFConfigurationTree. The plant
                // is end 1 toward the active configuration status. CreateRelationship silently
                // adds neither link when one of its ends is null.
                CreateRelationship(cdContainer, "SPFConfigurationConfigurationStatus", objFactory, loginUser.ActiveConfigurationStatus);

                //vault
                IObject vault = loginUser.GetVaultGeneral();
                string localPath = vault.Interfaces["ISPFVault"].Properties["SPFLocalPath"].ToDisplayString();  // ~/Vaults/Factory/
                // Example: an SPFLocalPath of "D:\Vaults\Factory" becomes "D:\Vaults".
                // ConfigFactoryVault then appends the factory name, giving "D:\Vaults\Plant1" for
                // a factory named Plant1.
                localPath = Directory.GetParent(localPath).FullName;    // remove Factory subfolder. ~/Vaults/
                // The general vault must have at least one SPFVaultHost end 2, because the new
                // factory vault reuses hosts[0] as its host.
                IObjectDictionary hosts = vault.GetEnd1Relationships().GetRels("SPFVaultHost").GetEnd2s();

                ConfigFactoryVault(cdContainer, hosts[0], localPath, objFactory);

                //commit
                XmlDocument commitResponse = CommitData(cdContainer);
                // Any other created items, such as the vault and its relationships, are skipped;
                // only the SPFPlant is returned.
                if (commitResponse.SelectSingleNode(@"/Reply/Success/CreatedItems") != null)
                {
                    ObjectDictionary createdObjects = spfSession.InstantiateObjects(commitResponse.SelectNodes(@"/Reply/Success/CreatedItems/*"));
                    IObjectEnumerator enumerator = createdObjects.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        // in created objects, the plant is our factory
                        if (enumerator.Value.ClassDefinitionUID == "SPFPlant")
                            return new RENVATECFactory(enumerator.Value);
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return null;
        }

        /// <summary>
        /// Names the new vault after the factory and places its folder under vaultPath. The factory
        /// is end 1 of SPFConfigurationItemVault. Nothing is committed here; CreateFactory commits
        /// the container later.
        /// </summary>
        static void ConfigFactoryVault(ContainerObjectDictionary objContainer, IObject spfHost, string vaultPath, IObject objFactory)
        {
            String vaultName = objFactory.Name;
            string VaultFolderPath = Path.Combine(vaultPath, vaultName);

            IObject newVault = CreateVault(objContainer, vaultName, "", VaultFolderPath, spfHost);
            objContainer.CreateRel("SPFConfigurationItemVault", objFactory, newVault);
        }
        /// <summary>
        /// Creates an SPFVault with fixed SPFSubDirectoryProperty and SPFSubDirMaxFileCount values
        /// and the given local path, then makes the host end 2 of SPFVaultHost. strVaultDescription
        /// is passed through as the object description.
        /// </summary>
        static IObject CreateVault(ContainerObjectDictionary objContainer, string strVaultName,
                    string strVaultDescription, string strVaultFolderPath, IObject objHost)
        {
            IObject newVault = objContainer.CreateObject("SPFVault", strVaultName, strVaultDescription);
            newVault.Interfaces["ISPFVault"].Properties["SPFSubDirectoryProperty"].SetValue("Obj.Class");
            newVault.Interfaces["ISPFVault"].Properties["SPFSubDirMaxFileCount"].SetValue("500");
            newVault.Interfaces["ISPFVault"].Properties["SPFLocalPath"].SetValue(strVaultFolderPath);

            objContainer.CreateRel("SPFVaultHost", newVault, objHost);

            return newVault;
        }
        /// <summary>
        /// Get the created/queried name for the configuration location of this item.
        /// </summary>
        static SPFConfiguration GetConfigurationForFactory(SPFSession spfSession, IObject objFactory, bool forCreate)
        {
            ISPFConfigurationItem configurationItem = objFactory.Interfaces["ISPFConfigurationItem"] as ISPFConfigurationItem;
            // forCreate selects which configuration node the factory reports. CreateMachine calls
            // this once with false for the query configuration and once with true for the create
            // configuration.
            XmlElement xmlElement = configurationItem.GetConfigurationNode(forCreate);
            return new SPFConfiguration(ref spfSession, ref xmlElement);
        }



        /// <summary>
        /// Requires a non-empty user name. It creates an SPFLoginUser carrying ISPFLoginUser,
        /// ISPFEmailUser and IMMSUser, writes the given values, assigns the default roles at the
        /// session's ConfigurationTop and commits. The first created SPFLoginUser is wrapped in
        /// RENVATECUser; otherwise the result is null.
        /// </summary>
        public static RENVATECUser CreateUser(RENVATECLoginUser loginUser, string userName, string userPassword,
            string PictureFile = null, string emailAddress = null, string colorTheme = null, bool? passwordChangeNextLogin = null, int? daysBetweenPasswordChange = null)
        {
            try
            {
                // check input.
                if (string.IsNullOrEmpty(userName))
                    throw new Exception("User name cannot be empty.");

                SPFSession spfSession = loginUser.SPFSession;

                // process picture file
                string pictureUID = string.Empty;
                if (!string.IsNullOrEmpty(PictureFile) && File.Exists(PictureFile))
                    pictureUID = HelperModule.UploadPictureFile(loginUser, PictureFile);


                ContainerObjectDictionary cdContainer = new ContainerObjectDictionary(ref spfSession);

                
                IObject newObject = cdContainer.CreateObject("SPFLoginUser", userName, "");
                // Each interface is added only when it is not already on the new object, so the
                // property writes below always find all three interfaces.
                if (!newObject.Interfaces.Contains("ISPFLoginUser"))
                    newObject.Interfaces.Add("ISPFLoginUser");
                if (!newObject.Interfaces.Contains("ISPFEmailUser"))
                    newObject.Interfaces.Add("ISPFEmailUser");
                if (!newObject.Interfaces.Contains("IMMSUser"))
                    newObject.Interfaces.Add("IMMSUser");

                SetPropertyValue(newObject, "ISPFLoginUser", "SPFLoginName", typeof(String), userName);
                SetPropertyValue(newObject, "ISPFLoginUser", "SPFPassword", typeof(String), userPassword);
                SetPropertyValue(newObject, "ISPFEmailUser", "SPFEmailAddress", typeof(String), emailAddress);
                // The role value 3 and the factory restriction true are written for every user,
                // independent of the arguments.
                SetPropertyValue(newObject, "IMMSUser", "RENVATECUserRole", typeof(Int32), 3);
                SetPropertyValue(newObject, "IMMSUser", "RENVATECUserFactoryRestriction", typeof(Boolean), true);
                SetPropertyValue(newObject, "IMMSUser", "RENVATECUserPictureFile", typeof(String), pictureUID);
                SetPropertyValue(newObject, "IMMSUser", "RENVATECUserColorTheme", typeof(String), colorTheme);
                // Unset nullable arguments arrive as null and write nothing. For example,
                // passwordChangeNextLogin true is written as "True", and daysBetweenPasswordChange
                // 90 as "90".
                SetPropertyValue(newObject, "IMMSUser", "RENVATECUserPasswordChangeNextLogin", typeof(Boolean), passwordChangeNextLogin);
                SetPropertyValue(newObject, "ISPFLoginUser", "SPFDaysBetweenPasswordChange", typeof(Int32), daysBetweenPasswordChange);

                // The default roles are looked up by name. Every assignment includes
                // sub-configurations, and ConfigurationTop becomes the user's default query and
                // create configuration.
                AssignUserWithRolesInPlant(cdContainer, newObject, CreateDefaulUserRoles(spfSession), spfSession.ConfigurationTop, true);

                XmlDocument commitResponse = CommitData(cdContainer);
                if (commitResponse.SelectSingleNode(@"/Reply/Success/CreatedItems") != null)
                {
                    ObjectDictionary createdObjects = spfSession.InstantiateObjects(commitResponse.SelectNodes(@"/Reply/Success/CreatedItems/*"));
                    IObjectEnumerator enumerator = createdObjects.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        // in created objects, the login user is our user
                        if (enumerator.Value.ClassDefinitionUID == "SPFLoginUser")
                            return new RENVATECUser(enumerator.Value);
                    }
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return null;
        }

    
        #region User/Roles Helpers

        /// <summary>
        /// For each role, it creates an SPFRoleAssignment named roleUID.userUID.factoryUID (role
        /// "R1", user "U7" and factory "F2" give "R1.U7.F2"). It links the assignment to factory,
        /// role and user, and also makes the role a default role of the user. It adds nothing when
        /// the container, user or factory is null or there are no roles. objRoles itself must not
        /// be null, because its Count is read.
        /// </summary>
        static void AssignUserWithRolesInPlant(ContainerObjectDictionary objContainer, IObject objUser, IObjectDictionary objRoles, IObject objFactory, bool bIncludeSubPlant)
        {
            if (objContainer == null || objUser == null || objRoles.Count == 0 || objFactory == null)
                return;

            var rolesEnumerator = objRoles.GetEnumerator();
            while (rolesEnumerator.MoveNext())
            {
                IObject objRole = rolesEnumerator.Value;
                IObject objRoleAssign = objContainer.CreateObject("SPFRoleAssignment", objRole.UID + "." + objUser.UID + "." + objFactory.UID, "");
                // When bIncludeSubPlant is false, SPFIncludeSubConfigurations is left unset rather
                // than written as false.
                if (bIncludeSubPlant)
                    objRoleAssign.Interfaces["ISPFRoleAssignment"].Properties["SPFIncludeSubConfigurations"].SetValue(true);
                objContainer.CreateRel("SPFRoleAssignmentConfigItem", objRoleAssign, objFactory);
                objContainer.CreateRel("SPFRoleAssignmentRole", objRoleAssign, objRole);
                objContainer.CreateRel("SPFRoleAssignmentUser", objRoleAssign, objUser);
                objContainer.CreateRel("SPFLoginUserDefaultRole", objUser, objRole);
            }

            // These two links are made once per call, after the loop, so they are added even when
            // the user gets several roles.
            objContainer.CreateRel("SPFLoginUserDefaultQueryConfig", objUser, objFactory);
            objContainer.CreateRel("SPFLoginUserDefaultCreateConfig", objUser, objFactory);
        }

        /// <summary>
        /// Looks up three roles by name through ISPFRole. The dictionary stays separate from the
        /// commit container; only relationships pointing at these roles are added there.
        /// </summary>
        static IObjectDictionary CreateDefaulUserRoles(SPFSession spfSession)
        {
            ObjectDictionary cdRoles = new ObjectDictionary(ref spfSession);
            cdRoles.Add(spfSession.GetObjectByName("RENVATECAuthoringRole", "ISPFRole"));
            cdRoles.Add(spfSession.GetObjectByName("RENVATECViewerRole", "ISPFRole"));
            cdRoles.Add(spfSession.GetObjectByName("Viewer", "ISPFRole"));
            return cdRoles;
        }
        #endregion

        #region Machine

        /// <summary>
        /// Requires a name and a factory. If the session's query and create configurations are both
        /// already at this factory's plant level, the machine is built directly. Otherwise both
        /// configurations are swapped for the factory's own, the machine is built, and the
        /// originals are put back. A created machine is wrapped with its factory in
        /// RENVATECMachine; otherwise the result is null.
        /// </summary>
        public static RENVATECMachine CreateMachine(RENVATECLoginUser loginUser, IObject factory, string MachineName, DateTime? PurchaseDate = null, string Note = null, string DownloadFolder = null, double? StandardTime = null,
            bool? StopFlag = null, string PictureFile = null, DateTime? ExpiringDate = null, int? ExpiringWarningDays = null, double? WorkTempMax = null, double? WorkTempMin = null, string Category = null, string MachineType = null)
        {
            try
            {
                // check input. MachineName must be not empty as name is the identity of the machine.
                if (string.IsNullOrEmpty(MachineName))
                    throw new Exception("Machine name cannot be empty.");
                if (factory == null)
                    throw new Exception("Factory cannot be null. A factory object is required to create a machine.");

                SPFSession spfSession = loginUser.SPFSession;

                IObject newMachine = null;

                // Both the query and the create plant must match factory.UID. A match in only one
                // of them still takes the switching branch below.
                if (spfSession.ConfigurationQuery.Levels.Plant != null && spfSession.ConfigurationQuery.Levels.Plant.ConfigItem.UID == factory.UID &&
                    spfSession.ConfigurationCreate.Levels.Plant != null && spfSession.ConfigurationCreate.Levels.Plant.ConfigItem.UID == factory.UID)
                {
                    newMachine = InstantiateMachine(loginUser, factory, MachineName, PurchaseDate,  Note,  DownloadFolder,  StandardTime,
                                             StopFlag,  PictureFile,  ExpiringDate,  ExpiringWarningDays,  WorkTempMax,  WorkTempMin,  Category,  MachineType);
                }
                else
                {
                    // switch to the factory's configuration while creating the machine
                    SPFConfiguration srcCfgQuery = spfSession.ConfigurationQuery;
                    SPFConfiguration srcCfgCreate = spfSession.ConfigurationCreate;

                    // Both configurations are set before InstantiateMachine runs, so its picture
                    // upload and commit go through the session while it points at the factory's
                    // configurations.
                    spfSession.ConfigurationQuery = GetConfigurationForFactory(spfSession, factory, false);
                    spfSession.ConfigurationCreate = GetConfigurationForFactory(spfSession, factory, true);

                    newMachine = InstantiateMachine(loginUser, factory, MachineName, PurchaseDate, Note, DownloadFolder, StandardTime,
                                             StopFlag, PictureFile, ExpiringDate, ExpiringWarningDays, WorkTempMax, WorkTempMin, Category, MachineType);

                    // Puts back the caller's configurations, captured before the switch, so the
                    // session ends in the state it had before this call.
                    spfSession.ConfigurationQuery = srcCfgQuery;
                    spfSession.ConfigurationCreate = srcCfgCreate;
                }

                if(newMachine != null)
                    return new RENVATECMachine(factory, newMachine);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return null;
        }

        /// <summary>
        /// Builds, links and commits the machine in its own container. Returns the created
        /// RENVATECMachine object, or null if the reply lists none.
        /// </summary>
        static IObject InstantiateMachine(RENVATECLoginUser loginUser, IObject factory, string MachineName, DateTime? PurchaseDate = null, string Note = null, string DownloadFolder = null, double? StandardTime = null,
            bool? StopFlag = null, string PictureFile = null, DateTime? ExpiringDate = null, int? ExpiringWarningDays = null, double? WorkTempMax = null, double? WorkTempMin = null, string Category = null, string MachineType = null)
        {
            // The picture is uploaded before the container is built. An empty UID, from a missing
            // path or file, leaves the picture property unset.
            string pictureUID = string.Empty;
            if (!string.IsNullOrEmpty(PictureFile) && File.Exists(PictureFile))
                pictureUID = HelperModule.UploadPictureFile(loginUser, PictureFile);
            

            SPFSession spfSession = loginUser.SPFSession;
            ContainerObjectDictionary cdContainer = new ContainerObjectDictionary(ref spfSession);
            IObject newObject = cdContainer.CreateObject("RENVATECMachine", MachineName, "");
            // DateTime values are converted to the server date string by SetPropertyValue; the
            // other values are written through their ToString.
            SetPropertyValue(newObject, "IMMSMachine", "RENVATECMachinePurchaseDate", typeof(DateTime), PurchaseDate);
            SetPropertyValue(newObject, "IMMSMachine", "RENVATECMachineNote", typeof(string), Note);
            SetPropertyValue(newObject, "IMMSMachine", "RENVATECMachineDownloadFolder", typeof(string), DownloadFolder);
            SetPropertyValue(newObject, "IMMSMachine", "RENVATECMachineStandardTime", typeof(double), StandardTime);
            SetPropertyValue(newObject, "IMMSMachine", "RENVATECMachineStopFlag", typeof(Boolean), StopFlag);
            SetPropertyValue(newObject, "IMMSMachine", "RENVATECMachinePictureFile", typeof(string), pictureUID);
            SetPropertyValue(newObject, "IMMSMachine", "RENVATECMachineExpiringDate", typeof(DateTime), ExpiringDate);
            SetPropertyValue(newObject, "IMMSMachine", "RENVATECMachineExpiringWarningDays", typeof(Int32), ExpiringWarningDays);
            SetPropertyValue(newObject, "IMMSMachine", "RENVATECMachineWorkTempMax", typeof(double), WorkTempMax);
            SetPropertyValue(newObject, "IMMSMachine", "RENVATECMachineWorkTempMin", typeof(double), WorkTempMin);
            SetPropertyValue(newObject, "IMMSMachine", "RENVATECMachineCategory", typeof(string), Category);
            SetPropertyValue(newObject, "IMMSMachine", "RENVATECMachineType", typeof(string), MachineType);

            // relationships
            CreateRelationship(cdContainer, "RENVATECFactoryMachines", factory, newObject);

            // commit
            XmlDocument commitResponse = CommitData(cdContainer);
            // Only the first created object of class RENVATECMachine is returned; the factory
            // relationship in the same reply is skipped.
            if (commitResponse.SelectSingleNode(@"/Reply/Success/CreatedItems") != null)
            {
                ObjectDictionary createdObjects = spfSession.InstantiateObjects(commitResponse.SelectNodes(@"/Reply/Success/CreatedItems/*"));
                IObjectEnumerator enumerator = createdObjects.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // in created objects, the one of the machine class is our machine
                    if (enumerator.Value.ClassDefinitionUID == "RENVATECMachine")
                        return enumerator.Value;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns null without adding anything when the container, either end or the relationship
        /// definition UID is missing; otherwise it returns the new IRel.
        /// </summary>
        static IRel CreateRelationship(ContainerObjectDictionary container, string strRelDefUID, IObject objEnd1, IObject objEnd2)
        {
            if (container == null || objEnd1 == null || objEnd2 == null || String.IsNullOrEmpty(strRelDefUID))
                return null;

            return container.CreateRel(strRelDefUID, objEnd1, objEnd2);
        }

        // for not write nonexist property values
        static void SetPropertyValue(IObject obj, string interfaceName, string propertyName, Type valueType, object fromValue)
        {
            // Null values, and values whose ToString is empty, are skipped, so an optional
            // argument left out never overwrites the property. For example, an Address of null or
            // "" writes nothing.
            if (fromValue == null)
                return;

            string strValue = null;
            if (fromValue != null)
                strValue = fromValue.ToString();
            if (String.IsNullOrEmpty(strValue))
                return;

            // The conversion is chosen by the type argument, not by the runtime value, so
            // fromValue must then be a boxed DateTime. A DateTime? that has a value boxes as a
            // plain DateTime.
            if (valueType == typeof(DateTime))
                strValue = ToSPFDateTimeString((DateTime)fromValue);

            obj.Interfaces[interfaceName].Properties[propertyName].SetValue(strValue);
        }
        static string ToSPFDateTimeString(DateTime dateTime)
        {
            // DateTime.MinValue is sent as a server date created from an empty string; every other
            // date goes through SPFDate.CreateServer(dateTime).
            if (dateTime == DateTime.MinValue)
                return SPF.SPFDate.CreateServer("").ToServerString();
            else
                return SPF.SPFDate.CreateServer(dateTime).ToServerString();
        }
        #endregion

        #region file attaching
        // for modify operation, remove attached file to this object (Arg pobjAttachedObject)
        internal static void RemoveAttachedFiles(ContainerObjectDictionary pobjContainer, IObject pobjAttachedObject)
        {
            // Acts only when the object has ISPFFileComposition. For each SPFFileComposition
            // relationship with the object at end 2, it queues a delete instruction for end 1,
            // which is the file because AttachFile links the file as end 1. The deletes take
            // effect only when the container is committed.
            if (pobjAttachedObject.Interfaces.Contains("ISPFFileComposition"))
            {
                // Delete all of the files composed into this object
                IRelDictionary relsFCattachedTo = pobjAttachedObject.GetEnd2Relationships().GetRels("SPFFileComposition");
                IObjectEnumerator enumFCattachedTo = relsFCattachedTo.GetEnumerator();
                while (enumFCattachedTo.MoveNext())
                {
                    // Each enumerated relationship is an object; its IRel interface gives access
                    // to the ends.
                    IRel filecompRelation = (SPF.Client.Schema.Interface.IRel)enumFCattachedTo.Value.Interfaces["IRel"];

                    pobjContainer.CreateDeleteInstruction(filecompRelation.GetEnd1().UID, "Deleted", filecompRelation.GetEnd1().ClassDefinitionUID);
                }
            }
        }
        // this function is called for create/modify operation. Add the file to the Arg pobjAttachedObject
        internal static IObject AttachFile(ContainerObjectDictionary pobjContainer, IObject pobjAttachedObject, IObject pobjVault, FileInfo pobjFileInfo)
        {
            // Adds the target object to the container. It then creates a RENVATECFile object from
            // the FileInfo, adds it and its file-type relationship, uploads the file to the vault,
            // and links the file as end 1 of SPFFileComposition (to the object) and SPFFileVault
            // (to the vault). Returns the file object.
            pobjContainer.Add(pobjAttachedObject);
            
            FileCreationResult fileCreationResult = ProductsFormModule.CreateFileObject(pobjContainer.SPFSession, "RENVATECFile", pobjFileInfo);
            pobjContainer.Add(fileCreationResult.File);
            pobjContainer.Add(fileCreationResult.RelFileFileType.IObject);

            ISPFFile spfFile = (ISPFFile)fileCreationResult.File.Interfaces["ISPFFile"];
            // The upload runs immediately, while the file object and its relationships reach the
            // server only when the container is committed.
            spfFile.UploadToLocalFileService(pobjVault);

            pobjContainer.CreateRel("SPFFileComposition", spfFile.IObject, pobjAttachedObject);
            pobjContainer.CreateRel("SPFFileVault", spfFile.IObject, pobjVault);

            return fileCreationResult.File;
        }
        #endregion

        #region Helpers
        
        /// <summary>
        /// Sends the container as a "WizardProcessor" request using the WizardDesign node output.
        /// It throws the request's own failure exception when failures are reported; otherwise it
        /// returns the raw reply, which callers search for /Reply/Success/CreatedItems.
        /// </summary>
        internal static XmlDocument CommitData(IObjectDictionary pobjContainer)
        {
            ServerRequest objRequest = pobjContainer.SPFSession.CreateRequest("WizardProcessor");
            objRequest.AddQueryElement(pobjContainer.GetNode(NodeOutputTypes.WizardDesign));
            objRequest.Execute();

            if (objRequest.HasFailures())
            {
                throw objRequest.GetFailureException();
            }
            
            return objRequest.Response;
        }
        



        /// <summary>
        /// Create RENVATEC Loader instruction.
        /// </summary>
        internal static IObject CreateRENVATECLoaderInstruction(SPF.Client.Administration.SPFSession pobjSPFSession,
            string pstrInstructionType, string pstrRefClass, string pstrRefUID, string pstrRefName,
            string pstrRefDefUID = "", string pstrRefUID1 = "", string pstrRefUID2 = "")
        {
            // One new GUID string is used for both the UID and the name of the instruction object.
            string strSPFObjectUID = Guid.NewGuid().ToString();
            IObject newObject = Utilities.CreateObject(pobjSPFSession, "RENVATECLoaderInstruction", strSPFObjectUID, strSPFObjectUID, "");
            SPF.Client.Schema.Model.IInterface newInterface;

            // Each added property gets the argument as given; the optional relationship fields
            // default to empty strings, which are still written. Nothing here commits the object.
            newInterface = newObject.Interfaces.Add("IRefObject");
            newInterface.Properties.Add("RefClass").SetValue(pstrRefClass);
            newInterface.Properties.Add("RefUID").SetValue(pstrRefUID);
            newInterface.Properties.Add("RefName").SetValue(pstrRefName);

            newInterface = newObject.Interfaces.Add("IRefRel");
            newInterface.Properties.Add("RefDefUID").SetValue(pstrRefDefUID);
            newInterface.Properties.Add("RefUID1").SetValue(pstrRefUID1);
            newInterface.Properties.Add("RefUID2").SetValue(pstrRefUID2);

            newInterface = newObject.Interfaces.Add("IInstruction");

            SPF.Client.Schema.Model.IInterface newRENVATECInstruction = newObject.Interfaces.Add("IMMSLoaderInstruction");
            newRENVATECInstruction.Properties.Add("RENVATECLoaderInstructionType").SetValue(pstrInstructionType);

            return newObject;
        }

        #endregion
        
    }
    

    /// <summary>
    /// Collects the containers of several ObjectCreator instances into one container and commits
    /// them in a single request. Returns every created item, instantiated, or null when nothing was
    /// added or the reply has no CreatedItems.
    /// </summary>
    public class ObjectsCreator
    {
        ContainerObjectDictionary _dataContainer = null;
        public ObjectsCreator(SPFSession spfSession)
        {
            _dataContainer = new ContainerObjectDictionary(ref spfSession);
        }
        public void AddObject(ObjectCreator newObject)
        {
            // The whole container of the ObjectCreator is added, including any relationships and
            // file objects it holds, so AddObject must be called after that creator is fully
            // built.
            _dataContainer.AddRange(newObject.Container);
        }
        public IObjectDictionary Commit()
        {
            // An empty container returns null without contacting the server.
            if (_dataContainer.Count > 0)
            {
                XmlDocument commitResponse = ObjectsHelper.CommitData(_dataContainer);
                if (commitResponse.SelectSingleNode(@"/Reply/Success/CreatedItems") != null)
                {
                    return _dataContainer.SPFSession.InstantiateObjects(commitResponse.SelectNodes(@"/Reply/Success/CreatedItems/*"));
                }
            }

            return null;
        }
    }


}
