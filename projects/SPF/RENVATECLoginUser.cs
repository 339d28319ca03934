/*
 * Wraps the logged-in user of an SPF session and loads, on first use, the objects the client
 * needs: the role, the accessible factories, the users without a factory restriction, reference
 * configuration objects, vaults and form purposes. Most getters query the session once and keep
 * the result in a field, so those values stay fixed for the life of this instance. The vault cache
 * is different: SwitchToFactory clears it when it changes the configuration.
 * ResolveUserDefaultScope decides whether the user must be moved to another factory. It switches
 * at once when only one factory is accessible and otherwise asks through a dialog. SwitchToFactory
 * rebuilds the session's query and create configurations, its role collection and the server-side
 * role selection for the chosen factory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SPF.Client.Administration;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;
using System.Windows.Forms;
using SPF.Client.Schema.Collection;
using System.Xml;
using RENVATEC;

/* This processes user login information.
 * */
public class RENVATECLoginUser
{
    /// <summary>
    /// Most members dereference this session, so the instance needs a non-null session from the
    /// constructor.
    /// </summary>
    private SPFSession mobjSPFSession = null;
    private RENVATECSettings mobjRENVATECSettings = null;
    /// <summary>
    /// Holds the last plant-level create configuration item that CreateConfigurationItem saw.
    /// </summary>
    private IObject mobjCreateConfigurationItem = null;
    /// <summary>
    /// Vault of the current create configuration, cached by GetVaultForCurrentConfiguration and
    /// reset to null by SwitchToFactory.
    /// </summary>
    private IObject mobjVault = null;
    private IObject mobjVaultGeneral = null;
    private IObject mobjConfigurationTop = null;
    private IObject mobjActiveConfigurationStatus = null;
    private IObjectDictionary mobjAccessibleFactories = null;
    /// <summary>
    /// Cache keyed by UID that GetUserCachedInfo and AddUserCachedInfo share; it is created on
    /// first use.
    /// </summary>
    private Dictionary<string, object> mobjCachedInfo = null;
    /// <summary>
    /// Unknown means not resolved yet. GetUserRole can leave a user at Unknown, and for such a user
    /// the lookup is repeated on every UserRole read.
    /// </summary>
    private RENVATECUserRoles meUserRole = RENVATECUserRoles.Unknown;
    private IObjectDictionary mobjNoScopeRestrictedUsers = null;
    private string mstrLastViewedProduct = string.Empty;
    private string mstrFileSiteName = string.Empty;
    private IObject mobjRENVATECClientAPI = null;
    private IObjectDictionary mobjFormPurposes = null;
    /*constructor
     * */
    public RENVATECLoginUser(SPFSession pobjSPFSession, RENVATECSettings pobjRENVATECSettings)
    {
        mobjSPFSession = pobjSPFSession;
        mobjRENVATECSettings = pobjRENVATECSettings;
    }
    /*properties*/
    public SPFSession SPFSession
    {
        get { return mobjSPFSession; }
    }
    public RENVATECSettings RENVATECSettings
    {
        get { return mobjRENVATECSettings; }
    }
    public IObject IObject
    {
        // Read from the session's current user on every access, not cached.
        get { return mobjSPFSession.User.IObject; }
    }
    public RENVATECUserRoles UserRole
    {
        get
        {
            if (meUserRole == RENVATECUserRoles.Unknown)
            {
                GetUserRole();
            }
            return meUserRole;
        }
    }
    public IObject CreateConfigurationItem
    {
        get
        {
            // The cached item is overwritten only when the session has a plant-level create
            // configuration. Otherwise the previously seen item, or null, is returned.
            if (mobjSPFSession.ConfigurationCreate != null && mobjSPFSession.ConfigurationCreate.Levels.Plant != null)
            {
                mobjCreateConfigurationItem = mobjSPFSession.ConfigurationCreate.Levels.Plant.ConfigItem;
            }
            return mobjCreateConfigurationItem;
        }
    }
    public bool HasFactoryRestriction
    {
        get
        {
            // A user without the IMMSUser interface, or without the restriction property, is
            // treated as unrestricted.
            if (mobjSPFSession.User.IObject.Interfaces["IMMSUser"] != null)
            {
                Property objProperty = mobjSPFSession.User.IObject.Interfaces["IMMSUser"].Properties["RENVATECUserFactoryRestriction"];
                if (objProperty != null)
                {
                    return objProperty.ToBoolean();
                }
            }
            return false;
        }
    }
    public IObjectDictionary AccessibleFactories
    {
        get
        {
            // The list is built once per instance and never cleared, so a later change to the
            // user's factory links is not seen until a new RENVATECLoginUser is made.
            if (mobjAccessibleFactories == null)
            {
                if (HasFactoryRestriction == false)
                {
                    // An unrestricted user gets every IMMSFactory object matched by the wildcard
                    // name.
                    mobjAccessibleFactories = mobjSPFSession.GetObjectsByName("*", "IMMSFactory");
                }
                else
                {
                    // A restricted user only sees the factories linked to them through
                    // RENVATECUserFactory relationships on their own user object.
                    mobjAccessibleFactories = this.IObject.GetEnd1Relationships().GetRels("RENVATECUserFactory").GetEnd2s();
                }
                // The list is sorted by name, so the factory dialog lists factories in name order
                // and index 0 is the alphabetically first factory.
                mobjAccessibleFactories.Sort("IObject", "Name");
            }
            return mobjAccessibleFactories;
        }        
    }
    public IObjectDictionary NoScopeRestrictedUsers
    {
        get
        {
            if (mobjNoScopeRestrictedUsers == null)
            {
                // This starts as an empty collection tied to the session, and the loop below fills
                // it from every IMMSUser object.
                mobjNoScopeRestrictedUsers = new ObjectDictionary(ref mobjSPFSession);
                IObjectDictionary allUsers = mobjSPFSession.GetObjectsByName("*", "IMMSUser");
                IObjectEnumerator ienum = allUsers.GetEnumerator();
                while (ienum.MoveNext())
                {
                    // A user with no RENVATECUserFactoryRestriction property is counted as
                    // unrestricted, matching the default in HasFactoryRestriction.
                    if (ienum.Value.Interfaces["IMMSUser"].Properties["RENVATECUserFactoryRestriction"] != null)
                    {
                        // Only an explicit false excludes nothing; a true value leaves the user
                        // out of this collection.
                        if (ienum.Value.Interfaces["IMMSUser"].Properties["RENVATECUserFactoryRestriction"].ToBoolean() == false)
                            mobjNoScopeRestrictedUsers.Add(ienum.Value);
                    }
                    else
                    {
                        mobjNoScopeRestrictedUsers.Add(ienum.Value);
                    }
                }
            }
            return mobjNoScopeRestrictedUsers;
        }
    }
    public string FileSiteName
    {
        get 
        {
            // An empty value is looked up again on each read, so assigning an empty string through
            // the setter re-enables the lookup. The XPath ".//FileSiteName" matches the first
            // FileSiteName element anywhere in the settings document.
            if (string.IsNullOrEmpty(mstrFileSiteName))
                mstrFileSiteName = mobjRENVATECSettings.GetRENVATECSettingsKey(".//FileSiteName");
            return mstrFileSiteName;
        }
        set
        {
            mstrFileSiteName = value;
        }
    }
    // RENVATEC last viewed item
    internal string LastViewedProduct
    {
        get { return mstrLastViewedProduct; }set{mstrLastViewedProduct = value;}
    }
    internal string FileUploadURL
    {
        get
        {
            // Read from settings on every access. An empty host or site name throws before any URL
            // is built.
            string strServer = mobjRENVATECSettings.GetRENVATECSettingsKey(".//ServerHost");
            if (string.IsNullOrEmpty(strServer))
                throw new Exception("File server host is empty.");

            if (string.IsNullOrEmpty(FileSiteName))
                throw new Exception("File site name is empty.");

            return ConstructFileUploadURLL(strServer, FileSiteName);
        }
    }
    private string ConstructFileUploadURLL(string server, string siteName)
    {
        StringBuilder strBuilder = new StringBuilder();
        strBuilder.Append("http://");
        strBuilder.Append(server);
        strBuilder.Append("/");
        strBuilder.Append(siteName);
        strBuilder.Append("/");
        strBuilder.Append("RENVATECUpload.aspx");
        return strBuilder.ToString();
    }
    public IObjectDictionary UserRoles
    {
        // Returns the session's live role collection, which SwitchToFactory replaces when the
        // factory changes.
        get { return mobjSPFSession.RoleCollection; }
    }
    public IObject ConfigurationTop
    {
        get
        {
            // The reference object is fetched by UID and domain; a null result is not cached, so
            // the lookup runs again on the next read.
            if (mobjConfigurationTop == null)
                mobjConfigurationTop = SPFSession.GetObjectByUIDAndDomain("CF_ConfigurationTop", "SPFREFERENCE");
            return mobjConfigurationTop;
        }
    }
    public IObject ActiveConfigurationStatus
    {
        get
        {
            if (mobjActiveConfigurationStatus == null)
                mobjActiveConfigurationStatus = SPFSession.GetObjectByUIDAndDomain("CS_Active", "ADMIN");
            return mobjActiveConfigurationStatus;
        }
    }
    public IObject RENVATECClientAPI
    {
        get
        {
            if (mobjRENVATECClientAPI == null)
            {
                mobjRENVATECClientAPI = SPFSession.GetObjectByUIDAndDomain("C_RENVATECClientAPI", "ADMIN");
            }
            return mobjRENVATECClientAPI;
        }
    }
    /// <summary>
    /// Returns a cached object for a UID or loads the first match from the session and caches it. A
    /// null or empty key returns null. A UID with no match stores nothing, so later calls query
    /// again. Values added through AddUserCachedInfo that are not IObject come back as null from
    /// the cast at the end.
    /// </summary>
    internal IObject GetUserCachedInfo(string pstrKey)
    {
        object objCachedInfo = null;
        //check
        if (mobjCachedInfo == null)
            mobjCachedInfo = new Dictionary<string, object>();
        //find in user's caching
        if (!string.IsNullOrEmpty(pstrKey))
        {
            if (mobjCachedInfo.ContainsKey(pstrKey))
            {
                mobjCachedInfo.TryGetValue(pstrKey, out objCachedInfo);
            }
            else
            {
                IObjectDictionary objects = mobjSPFSession.GetObjectsByUID(pstrKey);
                if (objects.Count > 0)
                {
                    objCachedInfo = objects[0];
                    mobjCachedInfo.Add(pstrKey, objCachedInfo);
                }
            }
        }
        return objCachedInfo as IObject;
    }
    internal void AddUserCachedInfo(string pstrKey, object pobjObject)
    {
        //check
        if (mobjCachedInfo == null)
            mobjCachedInfo = new Dictionary<string, object>();
        // The first value stored for a key wins; a later add with the same key is ignored rather
        // than replacing it.
        if (!mobjCachedInfo.ContainsKey(pstrKey))
            mobjCachedInfo.Add(pstrKey, pobjObject);
    }

    //get user roles

    private void GetUserRole()
    {
        //Get User Role
        meUserRole = RENVATECUserRoles.Unknown;
        // The role is reset to Unknown first. The RENVATECUserRole property text is then mapped:
        // "0" to Administrator, "1" to PowerUser, "2" to StandardUser and "3" to Operator. Any
        // other text, a missing property or a user without IMMSUser leaves the role at Unknown.
        IObject currentUser = mobjSPFSession.User.IObject;
        // The name check is case-insensitive and runs before the role property, so this account is
        // Superuser whatever its RENVATECUserRole says.
        if (currentUser.Name.ToLower() == "superuser")
        {
            meUserRole = RENVATECUserRoles.Superuser;
        }
        else if (currentUser.Interfaces.Contains("IMMSUser"))
        {
            //get user role
            Property propRENVATECUserRole = currentUser.Interfaces["IMMSUser"].Properties["RENVATECUserRole"];
            if (propRENVATECUserRole != null)
            {
                // The property is compared as text, so a stored value of "2" gives StandardUser.
                switch (propRENVATECUserRole.ToString())
                {
                    case "0":
                        meUserRole = RENVATECUserRoles.Administrator;
                        break;
                    case "1":
                        meUserRole = RENVATECUserRoles.PowerUser;
                        break;
                    case "2":
                        meUserRole = RENVATECUserRoles.StandardUser;
                        break;
                    case "3":
                        meUserRole = RENVATECUserRoles.Operator;
                        break;
                    default:
                        break;
                }
            }
        }
    }
    //scope
    internal void ResolveUserDefaultScope()
    {
        // The user is moved only when needed: when the session has no current factory, or when a
        // restricted user's current factory is not among their accessible factories. An
        // unrestricted user who already has a factory keeps it.
        RENVATECLogger.Info("Enter ResolveUserDefaultScope.");
        // The current factory is the plant-level create configuration item; null means the session
        // has no factory selected yet.
        IObject objCurrentFactory = CreateConfigurationItem;
        //if no scope restriction on the user
        if (HasFactoryRestriction == false)
        {
            //new user with no scope restriction
            if (objCurrentFactory == null)
            {
                OnResolveUserDefaultScope(AccessibleFactories);
            }
            else
            {
            }
        }
        else//has scope restriction
        {
            //new user with scope restriction
            if (objCurrentFactory == null)
            {
                OnResolveUserDefaultScope(AccessibleFactories);
            }
            else
            {
                // Membership is checked against the cached, sorted accessible list built by
                // AccessibleFactories.
                if (AccessibleFactories.Contains(objCurrentFactory))
                {
                }
                else
                {
                    OnResolveUserDefaultScope(AccessibleFactories);
                }
            }
        }
    }
    /// <summary>
    /// A null or empty list does nothing. With exactly one factory it switches without asking. With
    /// several it shows frmFactories and switches only on OK with a factory chosen. Cancelling
    /// leaves the session's configuration unchanged.
    /// </summary>
    private void OnResolveUserDefaultScope(IObjectDictionary pobjAccessibleFactories)
    {
        if (pobjAccessibleFactories != null && pobjAccessibleFactories.Count > 0)
        {
            if (pobjAccessibleFactories.Count == 1)
            {
                this.SwitchToFactory(pobjAccessibleFactories[0]);
            }
            else
            {
                using (frmFactories objFactories = new frmFactories(pobjAccessibleFactories, string.Empty, "Select a factory"))
                {
                    if (objFactories.ShowDialog() == DialogResult.OK)
                    {
                        if (objFactories.Factory != null)
                        {
                            this.SwitchToFactory(objFactories.Factory);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// A null factory is ignored. Otherwise this builds the query and create configurations from
    /// the factory's ISPFConfigurationItem node: false gives the query node and true gives the
    /// create node. It then invalidates cached configuration data, loads the user's roles for the
    /// factory from the server, and sends those roles with the factory to
    /// LoadConfigRoleSelectionData.
    /// </summary>
    public void SwitchToFactory(IObject pobjFactory)
    {
        if (pobjFactory != null)
        {
            RENVATECLogger.Info("Switch to factory: " + pobjFactory.Name);
            //construct SPF configuration
            XmlElement elementQuery = ((ISPFConfigurationItem)pobjFactory.Interfaces["ISPFConfigurationItem"]).GetConfigurationNode(false);
            XmlElement elementCreate = ((ISPFConfigurationItem)pobjFactory.Interfaces["ISPFConfigurationItem"]).GetConfigurationNode(true);
            // The configurations are set on the session the factory object belongs to, while the
            // server request below is built on this instance's session.
            SPFSession session = pobjFactory.SPFSession;
            session.ConfigurationQuery = new SPF.Client.Configuration.SPFConfiguration(ref session, ref elementQuery);
            session.ConfigurationCreate = new SPF.Client.Configuration.SPFConfiguration(ref session, ref elementCreate);
            //mark config out of date
            session.MasterCollection.MarkConfigItemsOutOfDate();
            session.InterfaceAccessLevels.Clear();
            //roles
            IObjectDictionary roles = RENVATECGetRolesForUserInFactory(session, pobjFactory.UID);
            session.RoleCollection = roles;
            ServerRequest objServerRequest = new ServerRequest(mobjSPFSession, "LoadConfigRoleSelectionData");
            XmlElement elementQueryConfigs = objServerRequest.Request.CreateElement("QueryConfigs");
            elementQueryConfigs.AppendChild(objServerRequest.Request.ImportNode(pobjFactory.GetObjectNode(), true));
            objServerRequest.AddQueryElement(elementQueryConfigs);
            XmlElement first = objServerRequest.Request.CreateElement("CreateConfig");
            first.AppendChild(objServerRequest.Request.ImportNode(pobjFactory.GetObjectNode(), true));
            objServerRequest.AddQueryElement(first);
            objServerRequest.AddQueryElement(roles.GetObjectsNode("Roles"));
            // The request is sent asynchronously, so this method returns without waiting for the
            // server.
            objServerRequest.ExecuteAsync();
            // Resetting the vault cache makes the next GetVaultForCurrentConfiguration read the
            // vault of the new factory.
            mobjVault = null;
        }
    }
    /// <summary>
    /// The server is queried with the current user's UID and the configuration UID, and the reply
    /// container is turned into role objects. The reply is parsed before failures are checked: a
    /// reported failure is thrown first, then the first exception.
    /// </summary>
    private IObjectDictionary RENVATECGetRolesForUserInFactory(SPFSession pobjSPFSession, string pstrConfigUID)
    {
        IObjectDictionary retObjects = null;
        //submit query
        ServerRequest objServerRequest = new ServerRequest(pobjSPFSession, "RENVATECGetRolesForUserInFactory");
        objServerRequest.AddQueryElement("UserUID", pobjSPFSession.User.IObject.UID);
        objServerRequest.AddQueryElement("ConfigUID", pstrConfigUID);
        objServerRequest.Execute();
        //parse
        retObjects = pobjSPFSession.InstantiateContainer(objServerRequest.Response.SelectSingleNode("/Reply/Container"));

        //process the failures
        if (objServerRequest.HasFailures())
        {
            throw objServerRequest.GetFailureException();
        }

        if (objServerRequest.HasExceptions())
        {
            throw ((Exception)objServerRequest.GetFailureExceptions()[0]);
        }

        return retObjects;
    }
    public IObject GetVaultForCurrentConfiguration()
    {
        if (mobjVault == null)
        {
            // CreateConfigurationItem must be non-null here. The first vault related through
            // SPFConfigurationItemVault is cached, and when there is none, null is returned and
            // the lookup repeats on the next call.
            IObjectDictionary vaults = this.CreateConfigurationItem.GetEnd1Relationships().GetRels("SPFConfigurationItemVault").GetEnd2s();
            if (vaults.Count > 0)
            {
                mobjVault = vaults[0];
            }
        }
        return mobjVault;
    }
    public IObject GetVaultGeneral()
    {
        if (mobjVaultGeneral == null)
        {
            // The general vault is found by name and interface and kept once it is found.
            mobjVaultGeneral = mobjSPFSession.GetObjectByName("RENVATECVault", "ISPFVault");
        }
        return mobjVaultGeneral;
    }
    // Get methods by roles.
    public IObjectDictionary GetMethodsForRole(IObject pobjRole)
    {
        if (pobjRole != null)
        {
            // The role's SPFRoleAccessGroup relationships lead to its access groups, whose methods
            // are then collected.
            IObjectDictionary objAccessGroups = pobjRole.GetEnd1Relationships().GetRels("SPFRoleAccessGroup").GetEnd2s();
            return GetMethodsForAccessGroups(objAccessGroups);
        }
        return null;
    }
    public IObjectDictionary GetMethodsForRoles(IObjectDictionary pobjRoles)
    {
        if (pobjRoles != null && pobjRoles.Count > 0)
        {
            // All the roles are expanded in one call, so the result can hold methods from every
            // role.
            IObjectDictionary objAccessGroups = pobjRoles.ExpandRelation("+SPFRoleAccessGroup", "", null);
            return GetMethodsForAccessGroups(objAccessGroups);          
        }
        return null;
    }
    private IObjectDictionary GetMethodsForAccessGroups(IObjectDictionary pobjAccessGroups)
    {
        if (pobjAccessGroups != null && pobjAccessGroups.Count > 0)
        {
            // Null or empty input gives null, not an empty collection, so callers of both
            // GetMethodsFor methods must handle null.
            return pobjAccessGroups.ExpandRelation("+SPFAccessGroupMethod", "", null);
        }
      return null;
    }
    //get RENVATEC Client methods.
    public IObjectDictionary GetRENVATECClientMethods()
    {
        IObjectDictionary retObjects = null;
        // This request sends no parameters; failures and exceptions are checked before the reply
        // is parsed.
        ServerRequest objServerRequest = new ServerRequest(mobjSPFSession, "RENVATECGetClientMethods");
        //submit query
        objServerRequest.Execute();
        //process the failures
        if (objServerRequest.HasFailures())
        {
            throw objServerRequest.GetFailureException();
        }
        if (objServerRequest.HasExceptions())
        {
            throw ((Exception)objServerRequest.GetFailureExceptions()[0]);
        }
        //parse
        retObjects = mobjSPFSession.InstantiateContainer(objServerRequest.Response.SelectSingleNode("/Reply/Container"));
        return retObjects;

    }
    //form purpose
    public IObjectDictionary FormPurposes
    {
        get
        {
            if (mobjFormPurposes == null)
                mobjFormPurposes = mobjSPFSession.GetObjectsByName("*", "ISPFFormPurpose");
            return mobjFormPurposes;
                    
        }
    }
}
