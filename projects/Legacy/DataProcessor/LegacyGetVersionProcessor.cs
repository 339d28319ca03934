/*
 * Reads the stored data server and database version strings from the VERSIONS table and returns
 * them as a VersionInfo, or null when the table has no rows. The constructor takes only the
 * service options and stores nothing of its own.
 */
using System;
using System.Linq;
using Legacy.CoreView;
using DataServerDomain;


namespace Legacy.DataProcessor
{
    public class LegacyGetVersionProcessor : LegacyDataProcessor
    {
        public LegacyGetVersionProcessor(DataServerCommon.ServiceOptions options) : base(options)
        {
            Type reflectedType = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType;
            String strEntryLog = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, reflectedType != null ? reflectedType.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(strEntryLog);
                logger.LogExit(strEntryLog);
            }
            catch (Exception)
            {
                if (logger != null) { logger.LogExit(strEntryLog); }
                throw;
            }
        }

        public override Object processRequest()
        {
            // The log label is the declaring type's full name plus the method name, formatted
            // through the shared resource string.
            Type reflectedType = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType;
            String strEntryLog = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, reflectedType != null ? reflectedType.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(strEntryLog);
                using (DataServerContext ctx = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
                {
                    // No ordering is applied, so if the table holds several rows, the one returned
                    // is whichever the database yields first.
                    var versions = ctx.VERSIONS.Select(version => version)
                                    .FirstOrDefault();
                    if (versions != null)
                    {
                        VersionInfo versionInfo = new VersionInfo();
                        versionInfo.DataServerVersion = versions.DATASERVER_VERSION;
                        versionInfo.DataBaseVersion = versions.DATABASE_VERSION;
                        // The measurement component version is not read from this table and is
                        // left null here.
                        versionInfo.MeasurementComponentVersion = null;
                        logger.LogExit(strEntryLog);
                        return versionInfo;
                    }
                    else
                    {
                        // An empty VERSIONS table gives null rather than an exception, so callers
                        // must check the result.
                        return null;
                    }

                }
            }
            catch (Exception)
            {
                logger.LogExit(strEntryLog);
                throw;
            }
        }
    }
}
