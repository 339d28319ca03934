/*
 * Provides a logged front end for logging in to a server, creating or fetching CAD part revisions,
 * and creating or updating inspection plans. SPFAPI builds one spfHelper in its constructor and
 * forwards each public call, with its arguments unchanged, to the matching helper method,
 * returning whatever that method returns. The helper either builds and logs in a new adapter, or
 * forwards the call to a static VODHelper method. Each class owns its own DataServerLogger, so one
 * public call writes an enter/exit pair from SPFAPI with the helper's pair nested inside it. Every
 * method logs exit whether the delegated work succeeds or throws, then rethrows the original
 * exception.
 */
using System;
using System.Reflection;
using DataServerCommon;
using DataServerResources.Properties;
using ProductModel.CADModels;
using SPFMMSAdapter;

namespace SPF
{
    /// <summary>
    /// Each instance creates exactly one helper and reuses it for every call; beyond that helper
    /// and its logger it holds no state.
    /// </summary>
    public class SPFAPI
    {
        /// <summary>
        /// Set only in the constructor. Every public method uses it without a null check, so the
        /// constructor must succeed before any call is made.
        /// </summary>
        private spfHelper spfHelper;

        protected readonly DataServerLogger logger;

        public SPFAPI()
        {
            // ReflectedType can be null, which is why the next statement falls back to an empty
            // string. Inside a constructor, GetCurrentMethod().Name is ".ctor".
            var fullNameSpace = MethodBase.GetCurrentMethod().ReflectedType;

            // Fills the shared format string with the type's full name and the method name; for
            // spfLogin below, the arguments are "SPF.SPFAPI" and "spfLogin". Enter and exit use
            // the same label, so the two log entries pair up.
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                                           (fullNameSpace != null ? fullNameSpace.FullName : string.Empty),
                                           MethodBase.GetCurrentMethod().Name);
            try
            {
                // The logger is created inside the try, so if its constructor throws, logger stays
                // null; the catch checks for this before logging exit.
                logger = new DataServerLogger();
                logger.LogEnter(methodName);
                // Creating the helper also creates the helper's own logger, which writes its own
                // enter/exit pair nested inside this constructor's pair.
                this.spfHelper = new spfHelper();
                logger.LogExit(methodName);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.LogExit(methodName);
                }
                // A bare throw rethrows the original exception with its stack trace, so callers
                // see the logger's or helper's failure unchanged.
                throw;
            }
        }

        public SPFMMSAdapter spfLogin(String serverHost, String serverSite, String userName, String userPassword)
        {
            var fullNameSpace = MethodBase.GetCurrentMethod().ReflectedType;

            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                                           (fullNameSpace != null ? fullNameSpace.FullName : string.Empty),
                                           MethodBase.GetCurrentMethod().Name);
            // Enter is logged before the try here, unlike in spfHelper, so if LogEnter itself
            // throws, no exit entry follows.
            logger.LogEnter(methodName);
            try
            {
                // This class does not keep the returned adapter; the caller owns it. The other
                // methods here take a user object instead of this adapter.
                SPFMMSAdapter adaptor = this.spfHelper.spfLogin(serverHost, serverSite, userName, userPassword);
                logger.LogExit(methodName);
                return adaptor;
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        public CADRevision createPart(RENVATECLoginUser user, String partRevision, String partName, String cadFileLocation, String objFileLocation)
        {
            var fullNameSpace = MethodBase.GetCurrentMethod().ReflectedType;

            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                                           (fullNameSpace != null ? fullNameSpace.FullName : string.Empty),
                                           MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);
            try
            {
                // No argument is checked at this level; null or empty values go straight to the
                // helper.
                CADRevision revision = this.spfHelper.createPart(user, partRevision, partName, cadFileLocation, objFileLocation);
                logger.LogExit(methodName);
                return revision;
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        public CADRevision getCadRevisionById(RENVATECLoginUser user, String partRevision)
        {
            var fullNameSpace = MethodBase.GetCurrentMethod().ReflectedType;

            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                                           (fullNameSpace != null ? fullNameSpace.FullName : string.Empty),
                                           MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);
            try
            {
                // Whatever the helper returns, including null, is passed back as is.
                CADRevision entity = this.spfHelper.getCadRevisionById(user, partRevision);
                logger.LogExit(methodName);
                return entity;
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        public InspectionPlan createInspectionPlan(RENVATECLoginUser user, CADRevision cadRevision, String inspectionPlanName, String inspectionPlanFile)
        {
            var fullNameSpace = MethodBase.GetCurrentMethod().ReflectedType;

            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                                           (fullNameSpace != null ? fullNameSpace.FullName : string.Empty),
                                           MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);
            try
            {
                // The cadRevision parameter has the same type that createPart and
                // getCadRevisionById return, so either result can be passed here; it is forwarded
                // without checks.
                InspectionPlan inspectionPlan = this.spfHelper.createInspectionPlan(user, cadRevision, inspectionPlanName, inspectionPlanFile);
                logger.LogExit(methodName);
                return inspectionPlan;
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        public void updateInspectionPlan(RENVATECLoginUser user, String guid, String inspectionPlanFile)
        {
            var fullNameSpace = MethodBase.GetCurrentMethod().ReflectedType;

            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                                           (fullNameSpace != null ? fullNameSpace.FullName : string.Empty),
                                           MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);
            try
            {
                // Nothing is returned, so success is signalled only by the absence of an
                // exception.
                this.spfHelper.updateInspectionPlan(user, guid, inspectionPlanFile);
                logger.LogExit(methodName);
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }
    }

    /// <summary>
    /// Does the work behind SPFAPI. Its methods are internal, so code outside this assembly can
    /// reach them only through SPFAPI.
    /// </summary>
    public class spfHelper
    {
        protected readonly DataServerLogger logger;

        public spfHelper()
        {
            var fullNameSpace = MethodBase.GetCurrentMethod().ReflectedType;

            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                                           (fullNameSpace != null ? fullNameSpace.FullName : string.Empty),
                                           MethodBase.GetCurrentMethod().Name);
            try
            {
                logger = new DataServerLogger();
                logger.LogEnter(methodName);
                // Exit follows enter immediately because creating the logger is the constructor's
                // only work.
                logger.LogExit(methodName);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.LogExit(methodName);
                }
                throw;
            }
        }
        internal SPFMMSAdapter spfLogin(String serverHost, String serverSite, String userName, String userPassword)
        {
            var fullNameSpace = MethodBase.GetCurrentMethod().ReflectedType;

            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                                           (fullNameSpace != null ? fullNameSpace.FullName : string.Empty),
                                           MethodBase.GetCurrentMethod().Name);
            try
            {
                // LogEnter is inside the try here, so if it throws, the catch still writes an exit
                // entry.
                logger.LogEnter(methodName);
                // Each call builds a new adapter and nothing is cached, so repeated logins produce
                // separate adapter objects.
                SPFMMSAdapter adapter = new SPFMMSAdapter("MMSTool");
                // Both timeouts are given as strings and are set before Login is called, so they
                // are already in place when the login runs.
                adapter.Settings.HttpSubmitTimeout = "3600000";
                adapter.Settings.FileServiceTimeout = "3600000";
                // If Login throws, the new adapter is dropped, exit is logged, and the exception
                // reaches the caller, so a failed login never returns an adapter.
                adapter.Login(serverHost, serverSite, userName, userPassword);
                logger.LogExit(methodName);
                return adapter;
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }
        internal CADRevision createPart(RENVATECLoginUser user, String partRevision, String partName,
                                        String cadFileLocation, String objFileLocation)
        {
            var fullNameSpace = MethodBase.GetCurrentMethod().ReflectedType;

            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                                           (fullNameSpace != null ? fullNameSpace.FullName : string.Empty),
                                           MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(methodName);
                // Creation goes to a static call, so this helper keeps no per-part state; the user
                // object is passed on, not any adapter from spfLogin.
                CADRevision cadRevision = VODHelper.CreatePart(user, partRevision, partName, cadFileLocation,
                                                              objFileLocation);
                logger.LogExit(methodName);
                return cadRevision;
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }
        internal CADRevision getCadRevisionById(RENVATECLoginUser user, String partRevision)
        {
            var fullNameSpace = MethodBase.GetCurrentMethod().ReflectedType;

            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                                           (fullNameSpace != null ? fullNameSpace.FullName : string.Empty),
                                           MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(methodName);
                // Lookup is delegated in the same way; the partRevision string is passed through
                // as the identifier without checks.
                CADRevision cadRevision = VODHelper.GetCADRevisionByID(user, partRevision);
                logger.LogExit(methodName);
                return cadRevision;
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        internal InspectionPlan createInspectionPlan(RENVATECLoginUser user, CADRevision cadRevision, String inspectionPlanName, String inspectionPlanFile)
        {
            var fullNameSpace = MethodBase.GetCurrentMethod().ReflectedType;

            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                                           (fullNameSpace != null ? fullNameSpace.FullName : string.Empty),
                                           MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(methodName);
                // The plan is created against the given revision and file, and the result is
                // returned unchanged to SPFAPI.
                InspectionPlan inspectionPlan = VODHelper.CreateInspectionPlan(user, cadRevision, inspectionPlanName, inspectionPlanFile);
                logger.LogExit(methodName);
                return inspectionPlan;
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        internal void updateInspectionPlan(RENVATECLoginUser user, String guid,  String inspectionPlanFile)
        {
            var fullNameSpace = MethodBase.GetCurrentMethod().ReflectedType;

            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                                           (fullNameSpace != null ? fullNameSpace.FullName : string.Empty),
                                           MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(methodName);
                // The plan to change is identified only by the guid string, with no format check
                // at this level.
                VODHelper.UpdateInspectionPlan(user, guid, inspectionPlanFile);
                logger.LogExit(methodName);
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }
    }
}
