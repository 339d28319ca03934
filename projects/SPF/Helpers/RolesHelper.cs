/*
 * Wraps role and client-method lookups against the SPF server. GetRENVATECClientRoles runs an
 * object query. The other methods send named ServerRequests, throw the request's failure exception
 * when failures are reported, and, except SetRolesForUser, turn /Reply/Container into an object
 * dictionary. RENVATECGetMethodsForClient instead reads relationships of one known object.
 */
using System;
using System.Collections.Generic;

using SPF.Client;
using SPF.Client.Schema;
using SPF.Client.Schema.Interface;
using SPF.Client.Administration;
using SPF.Client.Schema.Collection;
using SPF.Client.Configuration;

namespace Helpers
{
    public static class RolesHelper
    {
        #region roles methods

        public static IObjectDictionary GetRENVATECClientRoles(SPFSession pobjSPFSession)
        {
            // Carry out a normal object query to get all roles that implement both IMMSRole and ISPFRole
            QueryRequest objRequest = new QueryRequest(pobjSPFSession, false);
            objRequest.AddQueryInterface("IMMSRole");
            objRequest.AddQueryInterface("ISPFRole");
            // The "*" pattern on Name matches any name, so the result is limited only by the two
            // interfaces.
            objRequest.AddQueryProperty("Name", "*");

            QueryResult result = objRequest.ExecuteQuery();

            return result.IObjectDictionary;
        }

        public static void SetRolesForUser(SPFSession spfSession, string userUID, List<String> roleUIDs)
        {
            //create request
            ServerRequest objRequest = spfSession.CreateRequest("RENVATECSetUserRoles");

            objRequest.AddQueryElement("UserUID", userUID);

            // Each role UID becomes its own RoleUID element. An empty list sends only UserUID, and
            // a repeated UID is sent twice.
            foreach (string strUID in roleUIDs)
                objRequest.AddQueryElement("RoleUID", strUID);

            objRequest.Execute();
            if (objRequest.HasFailures())
            {
                throw objRequest.GetFailureException();
            }
        }

        public static IObjectDictionary GetRENVATECUserRoles(SPFSession spfSession, string userUID)
        {
            //create request
            ServerRequest objRequest = spfSession.CreateRequest("RENVATECGetUserRoles");
            objRequest.AddQueryElement("UserUID", userUID);
            objRequest.Execute();

            if (objRequest.HasFailures())
            {
                throw objRequest.GetFailureException();
            }

            // The user UID is the only query element; the returned container is instantiated as it
            // stands.
            return spfSession.InstantiateContainer(objRequest.Response.SelectSingleNode(@"/Reply/Container"));
        }
        #endregion
        
        #region Client Methods

        public static IObjectDictionary RENVATECGetClientMethodsForUser(SPFSession spfSession)
        {
            //create request

            ServerRequest objRequest = spfSession.CreateRequest("RENVATECGetClientMethods");
            // The request carries no query elements, so its result depends on the session alone.
            objRequest.Execute();

            if (objRequest.HasFailures())
            {
                throw objRequest.GetFailureException();
            }

            return spfSession.InstantiateContainer(objRequest.Response.SelectSingleNode(@"/Reply/Container"));
        }

        /// <summary>
        /// Reads the methods linked to the C_RENVATECClientAPI object in the ADMIN domain; this fails if
        /// that object is not found.
        /// </summary>
        public static IObjectDictionary RENVATECGetMethodsForClient(SPFSession spfSession)
        {
            /* Get client method API to find out which methods are assigned to role */
            IObject objClientRoleAPI = spfSession.GetObjectByUIDAndDomain("C_RENVATECClientAPI", "ADMIN");
            // Returns the end-2 objects of every SPFClientAPIMethods relationship on that API
            // object.
            return objClientRoleAPI.GetEnd1Relationships().GetRels("SPFClientAPIMethods").GetEnd2s();

        }
        #endregion

    }


}
