/*
 * Decides which users and factory scopes apply to an access-controlled record, and whether the
 * logged-in user may reach it. PublicAccess and PublicScope read two flags on the
 * IMMSAccessControl interface. GetPossibleUsersForItem combines them to choose all IMMSUser
 * objects, users tied to the record's scope factories through GetPossibleUsers, or the record's
 * owner links. GetPossibleScopesForItem uses the scope flag alone, while IsAccessibleItem uses the
 * creator name and the owner links. Session access and the current user's name come from the
 * RENVATECLoginUser given to the constructor.
 */
using System;
using System.Collections.Generic;
using SPF.Client.Administration;
using SPF.Client.SearchParam;
using SPF.Client.Schema;
using SPF.Client.Schema.Interface;
using SPF.Client.Services.Change;
using SPF.Client.Services.Compare;
using SPF.Client.Services.Search;
using SPF.Client.Common;
using SPF.Client.Exceptions;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Control;
using SPF.Client.Services.Transfer;
using SPF.Client.Services.Action;
using SPF.Client.Schema.Metadata;

namespace SPF.SPFAdapters.RENVATEC
{
    class RENVATECAccessControl
    {
        /// <summary>
        /// Keeps the login user; its session, object name, accessible factories and
        /// scope-unrestricted users are read from it on later calls.
        /// </summary>
        public RENVATECAccessControl(RENVATECLoginUser pobjLoginUser)
        {
            mobjLoginUser = pobjLoginUser;
        }

		/// <summary>
		/// A record without IMMSAccessControl counts as public. If the interface exists but the
		/// RENVATECPublicAccessRestricted property is missing, the result is false, so a missing flag
		/// reads as restricted.
		/// </summary>
		public bool PublicAccess(IObject pobjAccessControlItem)
        {
			bool bPublicAccess = false;

			// Checked on its own because the next test needs the interface, so a record lacking it
			// would otherwise stay non-public.
			if (pobjAccessControlItem.Interfaces["IMMSAccessControl"] == null)
			{
				bPublicAccess = true;
			}

			if (pobjAccessControlItem.Interfaces["IMMSAccessControl"] != null && 
				pobjAccessControlItem.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"] != null  &&
				!pobjAccessControlItem.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"].ToBoolean())
			{
				bPublicAccess = true; 
			}


            return bPublicAccess;
        }

		/// <summary>
		/// Unlike PublicAccess, a missing interface or a missing RENVATECScopeRestricted property gives
		/// false, so such records are treated as scope-restricted.
		/// </summary>
		public bool PublicScope(IObject pobjAccessControlItem)
        {
            bool bPublicScope = false;

			if (pobjAccessControlItem.Interfaces["IMMSAccessControl"] != null &&
				pobjAccessControlItem.Interfaces["IMMSAccessControl"].Properties["RENVATECScopeRestricted"] != null &&
				!pobjAccessControlItem.Interfaces["IMMSAccessControl"].Properties["RENVATECScopeRestricted"].ToBoolean())
			{
				bPublicScope = true; 
			}


            return bPublicScope;
        }


		public IObjectDictionary GetPossibleUsersForItem(IObject pobjAccessControlItem)
		{
			IObjectDictionary objPossibleUsers = null;
			bool bPublicAccess = PublicAccess(pobjAccessControlItem);
			bool bPublicScope = false;
			// Scope is read only when access is public; a restricted record goes straight to its
			// owner links whatever its scope flag says.
			if (bPublicAccess)
			{
				bPublicScope = PublicScope(pobjAccessControlItem);
			}

			// Example: a record with RENVATECPublicAccessRestricted false and
			// RENVATECScopeRestricted true has public access but not public scope, so the factory
			// branch runs. A record without the interface also lands there, since PublicScope
			// returns false for it.
			if (bPublicAccess && bPublicScope)
			{
				objPossibleUsers = mobjLoginUser.SPFSession.GetObjectsByName("*", "IMMSUser");
			}
			else if (bPublicAccess && !bPublicScope)
			{
				// The scope factories are the End2 objects of the record's
				// RENVATECAccessControlScope relationships.
				IObjectDictionary objFactories = pobjAccessControlItem.GetEnd1Relationships().GetRels("RENVATECAccessControlScope").GetEnd2s();
				objPossibleUsers = GetPossibleUsers(objFactories);
			}
			else if(!bPublicAccess)
			{
				// Restricted records offer only users linked through RENVATECAccessControlOwner;
				// this condition covers every remaining case, so one of the three branches always
				// runs.
				objPossibleUsers = pobjAccessControlItem.GetEnd1Relationships().GetRels("RENVATECAccessControlOwner").GetEnd2s();
			}
			

			return objPossibleUsers;
		}

		public IObjectDictionary GetPossibleUsers(IObjectDictionary pobjFactories)
		{
			IObjectDictionary objPossibleUsers = null;
			SPF.Client.Administration.SPFSession objSPFSession = mobjLoginUser.SPFSession;
			// A null factory set means no scope filter, so every IMMSUser object is returned.
			if (pobjFactories == null)
			{
				objPossibleUsers = objSPFSession.GetObjectsByName("*", "IMMSUser");
			}
			else
			{	
				IObjectDictionary objUsers = pobjFactories.ExpandRelation(
					"-RENVATECUserFactory",
					"",
					null);

				// The result is seeded with the login user's scope-unrestricted users, so they
				// appear whichever factories are given; users reached from the factories follow
				// them.
				objPossibleUsers = new ObjectDictionary(ref objSPFSession);
				objPossibleUsers.AddRange(mobjLoginUser.NoScopeRestrictedUsers);

				IObjectEnumerator objEnumerator = objUsers.GetEnumerator();
                while (objEnumerator.MoveNext())
				{
				    // Only objects carrying IMMSUser are kept, and a user already present is
				    // skipped. Example: unrestricted users A and B plus factory users B and C give
				    // A, B, C.
				    if (objEnumerator.Value.Interfaces.Contains("IMMSUser") && !objPossibleUsers.Contains(objEnumerator.Value))
                    {
					    objPossibleUsers.Add(objEnumerator.Value);
                    }
				}
			}
			return objPossibleUsers;
		}

		public IObjectDictionary GetPossibleScopesForItem(IObject pobjAccessControlItem)
		{
			IObjectDictionary objPossibleScopes = null;
			
			// A null record yields null rather than an empty dictionary.
			if (pobjAccessControlItem != null)
			{
				// Public scope offers every factory the login user can reach; otherwise only the
				// record's linked scope factories are offered.
				if (PublicScope(pobjAccessControlItem))
				{
					objPossibleScopes = mobjLoginUser.AccessibleFactories;
				}
				else
				{
					objPossibleScopes = pobjAccessControlItem.GetEnd1Relationships().GetRels("RENVATECAccessControlScope").GetEnd2s();
				}
			}


			return objPossibleScopes;
		}

        public bool IsOwnedItem(IObject pobjItem)
        {
            // Ownership means the record's CreationUser equals the login user's object name; a
            // null record is never owned.
            return (pobjItem != null && pobjItem.CreationUser == mobjLoginUser.IObject.Name);
        }

        //Returns true when the current User is Creator or he is listed as user for it.
        public bool IsAccessibleItem(IObject pobjItem)
        {
            bool bAccessibleItem = false;

			bAccessibleItem = IsOwnedItem(pobjItem);

            // Creators skip the flag checks entirely.
            if (pobjItem != null && !bAccessibleItem)
            {
                
                if (pobjItem.Interfaces.Contains("IMMSAccessControl"))
                {
                    // A record with the interface but without this property is not restricted,
                    // as the server reads it.
                    if (pobjItem.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"] != null &&
                        pobjItem.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"].ToBoolean())
                    {
                        // The current user is matched by name against the owner links, so a
                        // restricted record with no owner links is closed to everyone but its
                        // creator.
                        IObjectDictionary objLinkedUsers = pobjItem.GetEnd1Relationships().GetRels("RENVATECAccessControlOwner").GetEnd2s();
                        IObjectEnumerator objEnumerator = objLinkedUsers.GetEnumerator();
                        while (objEnumerator.MoveNext())
                        {
                            if (objEnumerator.Value.Name == mobjLoginUser.IObject.Name)
                            {
                                bAccessibleItem = true;
                                break;
                            }
                        }
                    }
					else
					{
						bAccessibleItem = true;
					}
                }
				else
				{
					// A record without the access-control interface is open to everyone, as in
					// PublicAccess.
					bAccessibleItem = true;
				}
            }
            return bAccessibleItem;
        }

        private RENVATECLoginUser mobjLoginUser = null;
    }
}
