/*
 * Helpers for the CAD interface that look up design document masters by product ID, pick a
 * non-superseded revision, read login-user settings and build access-control relationships.
 * Lookups run through a QueryRequest on an SPFSession. The access-control methods set a flag on
 * the item's IMMSAccessControl interface and add new relationship objects to a caller-supplied
 * dataContainer. GetPartMasterByProductID builds on FindByProductID, and the settings getters read
 * keys from the login user's RENVATECSettings.
 */
using System;
using SPF.Client.Administration;
using SPF.Client.Search;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema;
using SPF.Common.Reference;
using SPF.Client.SearchPanel;

public static class CADInterfaceHelper
{
        /// <summary>
        /// Returns every object exposing ISPFDesignDocMaster whose RENVATECProductProductID on
        /// IMMSExternalProduct equals the given ID, so the dictionary may hold zero, one or several
        /// matches.
        /// </summary>
        public static IObjectDictionary FindByProductID(SPFSession pobjSPFSession, string pstrProductID)
        {
            RENVATEC.RENVATECLogger.Verbose("Entering FindByProductID, pstrProductID=" + pstrProductID);
            QueryRequest querytRequest = new QueryRequest(pobjSPFSession, false);
            querytRequest.AddQueryInterface("ISPFDesignDocMaster");
            querytRequest.AddQueryPropertyWithCriteria("IMMSExternalProduct", "RENVATECProductProductID", "=", pstrProductID);

            QueryResult queryResult = querytRequest.ExecuteQuery();
            return queryResult.IObjectDictionary;
        }

        public static IObject GetPartMasterByProductID(SPFSession pobjSPFSession, string pstrProductID)
        {
            RENVATEC.RENVATECLogger.Verbose("Entering GetPartMasterByProductID, pstrProductID=" + pstrProductID);
            IObject objPartMaster = null;
            IObjectDictionary partMasterList = FindByProductID(pobjSPFSession, pstrProductID);
            IObjectEnumerator mastersEnum = partMasterList.GetEnumerator();
            while (mastersEnum.MoveNext())
            {
                // Only objects whose class definition is exactly SPFDesignDocMaster qualify; the
                // first one in enumeration order wins, and null is returned when none match.
                if (mastersEnum.Value.ClassDefinitionUID == "SPFDesignDocMaster")
                {
                    objPartMaster = mastersEnum.Value;
                    break;
                }
            }
            return objPartMaster;
        }

        /// <summary>
        /// Sorts the revisions and returns the first one, in sorted order, whose state is neither
        /// superseded spelling; returns null when the master has no revisions or all of them are
        /// superseded.
        /// </summary>
        public static ISPFDocumentRevision GetPartRevision(ISPFDocumentMaster pobjPartMaster)
        {
            IObjectDictionary revisions = pobjPartMaster.GetDocumentRevisions();
            revisions.Sort();
            IObjectEnumerator revisionEnum = revisions.GetEnumerator();
            while (revisionEnum.MoveNext())
            {
                // Each revision is read through its ISPFDocumentRevision interface to reach
                // SPFRevState.
                ISPFDocumentRevision objRevision = (ISPFDocumentRevision) (revisionEnum.Value.Interfaces["ISPFDocumentRevision"]);
                if (objRevision.SPFRevState != "e1SUPERSEDED"
                    && objRevision.SPFRevState != "Superseded")
                {
                    return objRevision;
                }
            }
            return null;
        }
        
        internal static IObject getVault(RENVATECLoginUser loginUser)
        {
            return loginUser.GetVaultGeneral();
        }

        /// <summary>
        /// The setting value is used as a key into the user's cached info, so the result depends on
        /// both the settings and the cache; getRevScheme and getClassification follow the same
        /// pattern.
        /// </summary>
        internal static IObject getOwningGroup(RENVATECLoginUser loginUser)
        {
            return loginUser.GetUserCachedInfo(loginUser.RENVATECSettings.GetSettingsForKey("OwningGroup"));
        }

        /// <summary>
        /// Unlike the object getters, this returns the raw setting string without a cache lookup.
        /// </summary>
        internal static string getSPFRevState(RENVATECLoginUser loginUser)
        {
            return loginUser.RENVATECSettings.GetSettingsForKey("SPFRevState");
        }

        internal static IObject getRevScheme(RENVATECLoginUser loginUser)
        {
            return loginUser.GetUserCachedInfo(loginUser.RENVATECSettings.GetSettingsForKey("RevisionScheme"));
        }

        internal static IObject getClassification(RENVATECLoginUser loginUser)
        {
            return loginUser.GetUserCachedInfo(loginUser.RENVATECSettings.GetSettingsForKey("SPFPrimaryClassification"));
        }

        internal static string getSPFDocState(RENVATECLoginUser loginUser)
        {
            return loginUser.RENVATECSettings.GetSettingsForKey("SPFDocState");
        }

        /// <summary>
        /// When scope is restricted, this creates one RENVATECAccessControlScope relationship from
        /// the item to each supplied factory. It also creates one to the login user's
        /// CreateConfigurationItem, when that is not null and not already among the factories, so
        /// that factory is never linked twice. Example: factories A and B with active B give two
        /// relationships; with active C they give three. A null item does nothing.
        /// </summary>
        internal static void CreateDataAccessScope(RENVATECLoginUser loginUser, IObjectDictionary dataContainer, IObject pobjAccessControlledItem, Boolean pbScopeRestricted, IObjectDictionary pobjFactories)
        {
            if (pobjAccessControlledItem != null)
            {
                if (pbScopeRestricted == true)
                {
                    pobjAccessControlledItem.Interfaces["IMMSAccessControl"].Properties["RENVATECScopeRestricted"].SetValue("True");
                    Boolean bExist = false;
                    // Get the active factory, and create the facotory in the accessory control scope no matter it's selected from the factory dropdown list or not
                    IObject aFactory = loginUser.CreateConfigurationItem;
                    if (pobjFactories != null)
                    {
                        IObjectEnumerator factoryEnum = pobjFactories.GetEnumerator();
                        while (factoryEnum.MoveNext())
                        {
                            IObject factory = factoryEnum.Value;
                            IRel scopeRel = Utilities.CreateRel(loginUser.SPFSession, "RENVATECAccessControlScope", pobjAccessControlledItem, factory);
                            // Relationship objects are collected in dataContainer; this method
                            // does not commit them itself.
                            dataContainer.Add(scopeRel.IObject);
                            if (aFactory != null && aFactory.UID == factory.UID)
                            {
                                bExist = true;
                            }
                        }
                    }
                    if (bExist == false && aFactory != null)
                    {
                        IRel scopeRel = Utilities.CreateRel(loginUser.SPFSession, "RENVATECAccessControlScope", pobjAccessControlledItem, aFactory);
                        dataContainer.Add(scopeRel.IObject);
                    }
                }
                else
                {
                    //just remove all the Scope Restricted relationships in the calling functions
                    pobjAccessControlledItem.Interfaces["IMMSAccessControl"].Properties["RENVATECScopeRestricted"].SetValue("False");
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as CreateDataAccessScope, but for owners: each supplied user
        /// gets a RENVATECAccessControlOwner relationship, and the login user is added when
        /// missing. As a result, a restricted item always keeps the login user as an owner.
        /// Example: user X plus the login user give two relationships; users X and Y give three.
        /// </summary>
        internal static void CreateDataAccessLevel(RENVATECLoginUser loginUser, IObjectDictionary dataContainer, IObject pobjAccessControlledItem, Boolean pbPublicAccessRestricted, IObjectDictionary pobjUsers)
        {
            if (pobjAccessControlledItem != null)
            {
                if (pbPublicAccessRestricted == true)
                {
                    pobjAccessControlledItem.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"].SetValue("True");
                    Boolean bExist = false;
                    if (pobjUsers != null)
                    {
                        IObjectEnumerator userEnum = pobjUsers.GetEnumerator();
                        while (userEnum.MoveNext())
                        {
                            IObject user = userEnum.Value;
                            IRel ownerRel = Utilities.CreateRel(loginUser.SPFSession, "RENVATECAccessControlOwner", pobjAccessControlledItem, user);
                            dataContainer.Add(ownerRel.IObject);
                            if (user.UID == loginUser.IObject.UID)
                                bExist = true;
                        }
                    }
                    // Automatically add the login user in the case the access owner list doesn't contain the login user
                    if (bExist == false)
                    {
                        IRel ownerRel1 = Utilities.CreateRel(loginUser.SPFSession, "RENVATECAccessControlOwner", pobjAccessControlledItem, loginUser.IObject);
                        dataContainer.Add(ownerRel1.IObject);
                    }
                }
                else
                {
                    //just remove all the Owner relationships in the calling functions
                    pobjAccessControlledItem.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"].SetValue("False");
                }
            }

        }

        /// <summary>
        /// Searches the user's accessible factories one by one for an exact, case-sensitive name
        /// match; returns the first match or null.
        /// </summary>
        internal static IObject GetFactoryByName(RENVATECLoginUser loginUser, String pstrFactoryName)
        {
            IObjectEnumerator factoryEnum = loginUser.AccessibleFactories.GetEnumerator();
            while (factoryEnum.MoveNext())
            {
                if (factoryEnum.Value.Name == pstrFactoryName)
                    return factoryEnum.Value;
            }
            return null;
        }
}
