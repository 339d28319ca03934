/*
 * Finds the existing version container for a named program or inspection plan and wraps it in a
 * VersioningResult, from which the next version is derived. A query is built on the login user's
 * session and filtered by name. Depending on the versioning type, the query is also filtered by
 * product ID and revision. The results are scanned for the first object whose class matches the
 * requested type. When nothing matches, the result carries no container, which VersioningResult
 * turns into version "01".
 */
using System;
using SPF.Client.Administration;
using SPF.Client.Schema.Relation;
using SPF.Client.Schema.Techno;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;

    /// <summary>
    /// Utils for object versioning
    /// </summary>
    internal class RENVATECUtilsVersioning
    {
        #region Private

        /// <summary>
        /// Supplies the session on which every query is run.
        /// </summary>
        RENVATECLoginUser mobjLoginUser = null;
        #endregion

        #region Constructors

        public RENVATECUtilsVersioning(RENVATECLoginUser pobjLoginUser)
        {
            this.mobjLoginUser = pobjLoginUser;
        }
        #endregion

        #region Methods

        public VersioningResult GetNextVersion(VersioningType peVersioningType, string pstrName, string pstrProductID, string pstrRevision)
        {
            VersioningResult objResult = null;

            // An empty or null name throws before any query is built.
            if (String.IsNullOrEmpty(pstrName))
            {
                throw new Exception(Resources.SPFMMSResources.NameIsRequired);
            }

            // Records whether any versions-interface criterion was added; if none was, the
            // versions interface is added on its own so that the query still names it.
            Boolean blnExistsCriteria = false;
            QueryRequest objQueryRequest = new QueryRequest(this.mobjLoginUser.SPFSession, false);
            objQueryRequest.AddQueryProperty("Name", pstrName);

            // Only the program and inspection-plan types add criteria; for any other type the
            // query filters by name alone, and the class check below then accepts nothing.
            if (peVersioningType == VersioningType.RENVATECProgramVersions)
            {
                if (!String.IsNullOrEmpty(pstrProductID))
                {
                    objQueryRequest.AddQueryPropertyWithCriteria("IMMSProgramVersions", "RENVATECProgramProductID", "=", pstrProductID);
                    blnExistsCriteria = true;
                }
                if (!String.IsNullOrEmpty(pstrRevision))
                {
                    objQueryRequest.AddQueryPropertyWithCriteria("IMMSProgramVersions", "RENVATECProgramVersionsRevision", "=", pstrRevision);
                    blnExistsCriteria = true;
                }
                if (!blnExistsCriteria)
                {
                    objQueryRequest.AddQueryInterface("IMMSProgramVersions");
                }
            }
            else if (peVersioningType == VersioningType.RENVATECInspectionPlanVersions)
            {
                if (!String.IsNullOrEmpty(pstrProductID))
                {
                    objQueryRequest.AddQueryPropertyWithCriteria("IMMSInspectionPlanVersions", "RENVATECInspectionPlanProductID", "=", pstrProductID);
                    blnExistsCriteria = true;
                }
                if (!String.IsNullOrEmpty(pstrRevision))
                {
                    objQueryRequest.AddQueryPropertyWithCriteria("IMMSInspectionPlanVersions", "RENVATECPlanVersionsRevision", "=", pstrRevision);
                    blnExistsCriteria = true;
                }
                if (!blnExistsCriteria)
                {
                    objQueryRequest.AddQueryInterface("IMMSInspectionPlanVersions");
                }
            }

            // A null query result or an empty dictionary leaves objResult null, which is handled
            // after the scan.
            QueryResult objQueryResult = objQueryRequest.ExecuteQuery();
            if (objQueryResult != null)
            {
                IObjectDictionary objResultDictio = objQueryResult.IObjectDictionary;

                if (objResultDictio != null && objResultDictio.Count > 0)
                {
                    IObjectEnumerator objResultEnum = objResultDictio.GetEnumerator();
                    while (objResultEnum.MoveNext())
                    {
                        // Objects with the same name but a different class are skipped; the first
                        // match in enumeration order wins and the loop stops.
                        if ((objResultEnum.Value.ClassDefinitionUID == "RENVATECProgramVersions" && peVersioningType == VersioningType.RENVATECProgramVersions) ||
                            (objResultEnum.Value.ClassDefinitionUID == "RENVATECInspectionPlanVersions" && peVersioningType == VersioningType.RENVATECInspectionPlanVersions))
                        {
                            objResult = new VersioningResult(peVersioningType, objResultEnum.Value);
                            break;
                        }

                    }

                }

            }

            // With no match, the result is built with a null container so that callers always get
            // an object rather than null.
            if (objResult == null)
            {
                objResult = new VersioningResult(peVersioningType, null);
            }

            return objResult;
        }

        #endregion
    }
