/*
 * Adds service-level operations to the shared data-access base class: it reads version numbers
 * from the database, reports the server role and database kind from the caller's options, and runs
 * a raw script. Every public method follows the same pattern. It builds a log tag from the
 * reflected class and method name, logs entry, does its work, logs exit on both the normal and the
 * exception path, and rethrows any exception unchanged. The methods that touch the database open a
 * fresh context per call from the connection name and backend configuration that the base
 * constructor set up, and dispose it before returning.
 */
using System;
using System.Reflection;

using DataServerCommon;
using DataServerDataContracts;
using DataServerResources.Properties;

using Telerik.OpenAccess;

namespace DataServerDomain
{
    public class DataServerBusinessLogic : DataServerBusinessLogicCore
    {
        /// <summary>
        /// The value goes straight to the base constructor, which picks the backend: exactly
        /// "Oracle" selects Oracle, and anything else selects SQL Server.
        /// </summary>
        public DataServerBusinessLogic(String databaseValue) : base(databaseValue) { }

        public VersionInformation getVersion()
        {
            // ReflectedType is null-checked so the tag still formats, with an empty class part, if
            // reflection returns no type; the tag is reused for both the entry and exit log lines.
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(String_DataServerAPIBase);

            try
            {
                VersionInformation versionInformation = new VersionInformation();

                // The context lives only for this call; the version fields are copied into the
                // contract object while it is still open.
                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    using (DataServerRepository dataServerRepository = new DataServerRepository(context))
                    {
                        // get database version
                        var versions = dataServerRepository.allVersions;
                        // A null result means the version row could not be read, which is reported
                        // as a configuration fault; the catch below logs exit and rethrows it.
                        if (versions == null)
                        {
                            throw new DataServerException(Resources.DataServerMissingVersionInformation, DataServerFaultStatus.DataServerConfigurationIssue);
                        }// if

                        versionInformation.DatabaseVersion = versions.DATABASE_VERSION;
                        versionInformation.DataServerVersion = versions.DATASERVER_VERSION;

                        // The SQL log is read inside the using blocks, because the context's log
                        // is no longer available once it is disposed.
                        logger.LogSQL(context.Log.ToString());
                    }// using DataServerRepository
                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);

                return versionInformation;
            }
            catch (Exception)
            {
                // Exit is logged on failure too, so entry and exit lines stay paired; the bare
                // throw keeps the original stack trace.
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// getVersion

        public String getDataServerType(ServiceOptions serviceOptions)
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(String_DataServerAPIBase);

            try
            {
                // Pure option lookup with no database access: true gives "Master" and false gives
                // "Local". A null options object raises an exception that the catch logs and
                // rethrows.
                if (serviceOptions.centralDataServer)
                {
                    logger.LogExit(String_DataServerAPIBase);
                    return "Master";
                }

                logger.LogExit(String_DataServerAPIBase);
                return "Local";
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// getDataServerType

        public String getRdbmsType(ServiceOptions serviceOptions)
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(String_DataServerAPIBase);

            try
            {
                // Returns the string held in the caller's options, not the base class's
                // databaseConnection field, so the two can differ.
                String rdbmsType = serviceOptions.databaseConnection;
                logger.LogExit(String_DataServerAPIBase);
                return rdbmsType;
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// getRdbmsType

        public void runScript(String script)
        {
            String String_DataServerAPIBase = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(String_DataServerAPIBase);

            try
            {
                VersionInformation versionInformation = new VersionInformation();

                // The script text is handed to the context as-is, so the caller decides what SQL
                // runs.
                using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    // run script
                    context.ExecuteNonQuery(script);
                    // SaveChanges runs before the context is disposed; unlike the other database
                    // methods, this one writes no SQL log.
                    context.SaveChanges();

                }// using DataServerContext

                logger.LogExit(String_DataServerAPIBase);
            }
            catch (Exception)
            {
                logger.LogExit(String_DataServerAPIBase);
                throw;
            }// try
        }// runScript

    }// DataServerBusinessLogic
}// namespace
