/*
 * Holds the per-instance logging and database setup, and provides read, add, update and delete
 * operations for the version row, general parameters and connection checks. The constructor fixes
 * the logger, the connection name and the backend configuration once; every operation then opens
 * its own context and repository and disposes them before returning, so no entity state is kept
 * between calls. Mutating methods reject a null argument with a program-issue fault before any
 * database work. They then look the record up by ID: update and delete need it to exist, add needs
 * it to be absent, and otherwise they throw a configuration-issue fault. Entry and exit are logged
 * on every path, and exceptions are rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using DataServerCommon;
using DataServerDataContracts;
using DataServerResources.Properties;

using Telerik.OpenAccess;

namespace DataServerDomain
{
    public class DataServerBusinessLogicCore
    {
        /// <summary>
        /// Created in the constructor and shared by every method for entry, exit and SQL logging.
        /// </summary>
        protected readonly DataServerLogger logger;
        /// <summary>
        /// Telerik OpenAccess backend settings, chosen once in the constructor and passed to each
        /// new context.
        /// </summary>
        protected readonly BackendConfiguration databaseConfiguration;
        /// <summary>
        /// Raw value given to the constructor; it decides the backend and is also passed to every
        /// context.
        /// </summary>
        protected readonly String databaseConnection;

        public DataServerBusinessLogicCore(String databaseValue)
        {
            // Inside a constructor the reflected method name is ".ctor", so this tag differs from
            // the ones built in ordinary methods.
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

            try
            {
                // The logger is created inside the try, so if construction fails before it exists,
                // the catch must check it for null before logging exit.
                logger = new DataServerLogger();
                logger.LogEnter(String_DataServerAPIBase);

                databaseConnection = databaseValue;
                // The comparison below is exact and case-sensitive: only "Oracle" selects the
                // Oracle backend and provider name, while "oracle", "MsSql", an empty string or
                // null all fall through to MsSql with System.Data.SqlClient.
                databaseConfiguration = new BackendConfiguration();

                // Oracle Database Connection
                if (databaseConnection == "Oracle")
                {
                    databaseConfiguration.Backend = "Oracle";
                    databaseConfiguration.ProviderName = "Oracle.DataAccess.Client";
                }
                // Microsoft SQL Server Database Connection
                else
                {
                    databaseConfiguration.Backend = "MsSql";
                    databaseConfiguration.ProviderName = "System.Data.SqlClient";
                }

                logger.LogExit(String_DataServerAPIBase);
            }
            catch (Exception)
            {
                // Guards the case where the logger itself failed to construct; the original
                // exception is still rethrown.
                if (logger != null)
                {
                    logger.LogExit(String_DataServerAPIBase);
                }
                throw;
            }// try
        }// DataServerBusinessLogicCore

        public void updateVersion(VERSIONS version)
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            // The same tag-and-entry pattern as every other method; exit must be logged exactly
            // once on each path.
            logger.LogEnter(String_DataServerAPIBase);

            // validate parameter
            if (version == null)
            {
                // The null check sits outside the try, so it logs exit itself; if it were inside,
                // the catch would log exit a second time.
                logger.LogExit(String_DataServerAPIBase);
                // A null argument is treated as a caller error (program issue), unlike the
                // not-found cases below, which are configuration issues.
                throw new DataServerException(Resources.DataServerInvalidVersionParameterForUpdate, DataServerFaultStatus.DataServerProgramIssue);
            }// if

            try
            {
                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    using (DataServerRepository dataServerRepository = new DataServerRepository(context))
                    {
                        // Unlike the other update methods, this performs no lookup first; what
                        // happens when no matching row exists is left to the repository.
                        dataServerRepository.update(version);
                        logger.LogSQL(context.Log.ToString());
                    }// using DataServerRepository
                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// updateVersion

        /// <summary>
        /// Each call opens a new context, so repeated calls read the current database state rather
        /// than anything cached on this instance.
        /// </summary>
        public List<GENERAL_PARAMETERS> getGeneralParameters()
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(String_DataServerAPIBase);

            try
            {
                List<GENERAL_PARAMETERS> parameters;

                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    using (DataServerRepository dataServerRepository = new DataServerRepository(context))
                    {
                        // The list is taken while the context is open and returned after the
                        // context and repository are disposed.
                        parameters = dataServerRepository.allGeneralParameters;
                        logger.LogSQL(context.Log.ToString());
                    }// using DataServerRepository
                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);

                return parameters;
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// getGeneralParameters

        /// <summary>
        /// No exception is thrown for an unknown ID; the repository's result is returned as-is, and
        /// the mutating methods below treat a null from the same lookup as "not found".
        /// </summary>
        public GENERAL_PARAMETERS getGeneralParameter(long id)
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(String_DataServerAPIBase);

            try
            {
                GENERAL_PARAMETERS parameter;

                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    using (DataServerRepository dataServerRepository = new DataServerRepository(context))
                    {
                        parameter = dataServerRepository.findGeneralParameter(id);
                        logger.LogSQL(context.Log.ToString());
                    }// using DataServerRepository
                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);

                return parameter;
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// getGeneralParameter

        public void updateGeneralParameter(GENERAL_PARAMETERS generalParameter)
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(String_DataServerAPIBase);

            // validate parameter
            if (generalParameter == null)
            {
                logger.LogExit(String_DataServerAPIBase);
                // Returns a program-issue fault before opening any context, so a null argument
                // costs no database round trip.
                throw new DataServerException(Resources.DataServerInvalidGeneralParameterForUpdate, DataServerFaultStatus.DataServerProgramIssue);
            }// if

            try
            {
                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    using (DataServerRepository dataServerRepository = new DataServerRepository(context))
                    {
                        // validate that the generalParameter exists
                        if (dataServerRepository.findGeneralParameter(generalParameter.ID) != null)
                        {
                            // Reached only when a record with the same ID exists; for example, an
                            // update for ID 42 with no row 42 goes to the else branch and raises a
                            // configuration fault.
                            dataServerRepository.updateGeneralParameter(generalParameter);
                            logger.LogSQL(context.Log.ToString());
                        }
                        // error
                        else
                        {
                            // The thrown fault is caught below, exit is logged, and it is rethrown
                            // with the context and repository still disposed by the using blocks.
                            throw new DataServerException(Resources.DataServerUnableToUpdateGeneralParameter, DataServerFaultStatus.DataServerConfigurationIssue);
                        }// if/else
                    }// using DataServerRepository
                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// updateGeneralParameter

        public void addGeneralParameter(GENERAL_PARAMETERS generalParameter)
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(String_DataServerAPIBase);

            // validate parameter
            if (generalParameter == null)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw new DataServerException(Resources.DataServerInvalidGeneralParameterForAdd, DataServerFaultStatus.DataServerProgramIssue);
            }// if

            try
            {
                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    using (DataServerRepository dataServerRepository = new DataServerRepository(context))
                    {
                        // validate that the generalParameter does not exist
                        if (dataServerRepository.findGeneralParameter(generalParameter.ID) == null)
                        {
                            // An add only proceeds when the ID lookup returns null, so an add with
                            // an ID already present is rejected instead of creating a duplicate.
                            dataServerRepository.addGeneralParameter(generalParameter);
                            logger.LogSQL(context.Log.ToString());
                        }
                        // error
                        else
                        {
                            // Rejects duplicate IDs as a configuration issue; the lookup and the
                            // insert happen in the same context but are two separate calls.
                            throw new DataServerException(Resources.DataServerUnableToAddGeneralParameter, DataServerFaultStatus.DataServerConfigurationIssue);
                        }
                    }// using DataServerRepository
                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// addGeneralParameter

        /// <summary>
        /// Existence is checked by ID, but the object passed to the repository is the caller's
        /// instance, not the one the lookup returned.
        /// </summary>
        public void deleteGeneralParameter(GENERAL_PARAMETERS generalParameter)
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(String_DataServerAPIBase);

            // validate parameter
            if (generalParameter == null)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw new DataServerException(Resources.DataServerInvalidGeneralParameterForDelete, DataServerFaultStatus.DataServerProgramIssue);
            }// if

            try
            {
                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    using (DataServerRepository dataServerRepository = new DataServerRepository(context))
                    {
                        // validate that the generalParameter exists
                        if (dataServerRepository.findGeneralParameter(generalParameter.ID) != null)
                        {
                            // Deletes the caller's object after confirming its ID is present in
                            // this context.
                            dataServerRepository.deleteGeneralParameter(generalParameter);
                            logger.LogSQL(context.Log.ToString());
                        }
                        // error
                        else
                        {
                            throw new DataServerException(Resources.DataServerUnableToDeleteGeneralParameter, DataServerFaultStatus.DataServerConfigurationIssue);
                        }// if/else
                    }// using DataServerRepository
                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// deleteGeneralParameter

        /// <summary>
        /// Takes a plain ID, so no null check is needed; existence is confirmed through the lookup
        /// instead.
        /// </summary>
        public void deleteGeneralParameterByID(long id)
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(String_DataServerAPIBase);

            try
            {
                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    using (DataServerRepository dataServerRepository = new DataServerRepository(context))
                    {
                        // validate that the generalParameter exists
                        GENERAL_PARAMETERS parameter = dataServerRepository.findGeneralParameter(id);
                        if (parameter != null)
                        {
                            // Unlike deleteGeneralParameter, this deletes the instance loaded by
                            // this context's lookup rather than an object supplied by the caller.
                            dataServerRepository.deleteGeneralParameter(parameter);
                            logger.LogSQL(context.Log.ToString());
                        }
                        // error
                        else
                        {
                            // The ID is appended to the resource text with one space; for example,
                            // ID 17 yields the resource message followed by " 17".
                            throw new DataServerException(String.Format("{0} {1}", Resources.DataServerUnableToDeleteGeneralParameterWithID, id), DataServerFaultStatus.DataServerConfigurationIssue);
                        }// if/else
                    }// using DataServerRepository
                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// deleteGeneralParameterByID

        /// <summary>
        /// This list form and the ID form below are overloads that share a name and differ only in
        /// their parameter.
        /// </summary>
        public List<CONNECTION_CHECK> getConnectionCheck()
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(String_DataServerAPIBase);

            try
            {
                List<CONNECTION_CHECK> checks;

                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    using (DataServerRepository dataServerRepository = new DataServerRepository(context))
                    {
                        // As with general parameters, the list is read inside a fresh context and
                        // returned after disposal.
                        checks = dataServerRepository.allConnectionChecks;
                        logger.LogSQL(context.Log.ToString());
                    }// using DataServerRepository
                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);

                return checks;
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// getConnectionCheck

        /// <summary>
        /// Returns the repository's lookup result directly; a missing ID is not turned into an
        /// exception here.
        /// </summary>
        public CONNECTION_CHECK getConnectionCheck(long id)
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(String_DataServerAPIBase);

            try
            {
                CONNECTION_CHECK check;

                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    using (DataServerRepository dataServerRepository = new DataServerRepository(context))
                    {
                        check = dataServerRepository.findConnectionCheck(id);
                        logger.LogSQL(context.Log.ToString());
                    }// using DataServerRepository
                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);

                return check;
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// getConnectionCheck

        public void updateConnectionCheck(CONNECTION_CHECK connectionCheck)
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(String_DataServerAPIBase);

            // validate parameter
            if (connectionCheck == null)
            {
                logger.LogExit(String_DataServerAPIBase);
                // A null argument is a program-issue fault, thrown before the try so exit is
                // logged once.
                throw new DataServerException(Resources.DataServerInvalidConnectionCheckForUpdate, DataServerFaultStatus.DataServerProgramIssue);
            }// if

            try
            {
                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    using (DataServerRepository dataServerRepository = new DataServerRepository(context))
                    {
                        // validate that the connectionCheck exists
                        if (dataServerRepository.findConnectionCheck(connectionCheck.ID) != null)
                        {
                            // Follows the same rule as general parameters: an update needs an
                            // existing row with the same ID, or a configuration fault is thrown.
                            dataServerRepository.updateConnectionCheck(connectionCheck);
                            logger.LogSQL(context.Log.ToString());
                        }
                        // error
                        else
                        {
                            throw new DataServerException(Resources.DataServerUnableToUpdateConnectionCheck, DataServerFaultStatus.DataServerConfigurationIssue);
                        }// if/else
                    }// using DataServerRepository
                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// updateConnectionCheck

        public void addConnectionCheck(CONNECTION_CHECK connectionCheck)
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(String_DataServerAPIBase);

            // validate parameter
            if (connectionCheck == null)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw new DataServerException(Resources.DataServerInvalidConnectionCheckForAdd, DataServerFaultStatus.DataServerProgramIssue);
            }// if

            try
            {
                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    using (DataServerRepository dataServerRepository = new DataServerRepository(context))
                    {
                        // validate that the connectionCheck does not exist
                        if (dataServerRepository.findConnectionCheck(connectionCheck.ID) == null)
                        {
                            // Inserts only when no connection check with this ID exists; a
                            // duplicate ID falls to the else branch.
                            dataServerRepository.addConnectionCheck(connectionCheck);
                            logger.LogSQL(context.Log.ToString());
                        }
                        // error
                        else
                        {
                            throw new DataServerException(Resources.DataServerUnableToAddConnectionCheck, DataServerFaultStatus.DataServerConfigurationIssue);
                        }// if/else
                    }// using DataServerRepository
                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// addConnectionCheck

        public void deleteConnectionCheck(CONNECTION_CHECK connectionCheck)
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(String_DataServerAPIBase);

            // validate parameter
            if (connectionCheck == null)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw new DataServerException(Resources.DataServerInvalidConnectionCheckForDelete, DataServerFaultStatus.DataServerProgramIssue);
            }// if

            try
            {
                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    using (DataServerRepository dataServerRepository = new DataServerRepository(context))
                    {
                        // validate that the connectionCheck exists
                        if (dataServerRepository.findConnectionCheck(connectionCheck.ID) != null)
                        {
                            // Like deleteGeneralParameter, this deletes the caller's object after
                            // the ID lookup succeeds.
                            dataServerRepository.deleteConnectionCheck(connectionCheck);
                            logger.LogSQL(context.Log.ToString());
                        }
                        // error
                        else
                        {
                            throw new DataServerException(Resources.DataServerUnableToDeleteConnectionCheck, DataServerFaultStatus.DataServerConfigurationIssue);
                        }// if/else
                    }// using DataServerRepository
                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// deleteConnectionCheck

        public void deleteConnectionCheckByID(long id)
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(String_DataServerAPIBase);

            try
            {
                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    using (DataServerRepository dataServerRepository = new DataServerRepository(context))
                    {
                        // validate that the connectionCheck exists
                        CONNECTION_CHECK connectionCheck = dataServerRepository.findConnectionCheck(id);
                        if (connectionCheck != null)
                        {
                            // Deletes the instance found by this context's lookup, so the caller
                            // only needs the ID.
                            dataServerRepository.deleteConnectionCheck(connectionCheck);
                            logger.LogSQL(context.Log.ToString());
                        }
                        // error
                        else
                        {
                            // The message is the resource text, a space and the ID, matching the
                            // format of the general-parameter version.
                            throw new DataServerException(String.Format("{0} {1}", Resources.DataServerUnableToDeleteConnectionCheckWithID, id), DataServerFaultStatus.DataServerConfigurationIssue);
                        }// if/else
                    }// using DataServerRepository
                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// deleteConnectionCheckByID

    }// DataServerBusinessLogicCore
}// namespace
