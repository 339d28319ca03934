/*
 * Turns a cycle's serial number and start time into a result file built from the measured part and
 * the theoretical part it references. The constructor only stores the untyped criterion.
 * processRequest checks it for null, casts it to CycleInfo, and opens a measured-parts context and
 * a theoretical-parts context. It then passes both contexts to getResultFileFromCycleInfo. Every
 * method logs entry and exit on both the success and the failure path, and exceptions are rethrown
 * unchanged.
 */
using System;
using System.Linq;
using DataServerCommon;
using DataServerResources.Properties;
using MeasuredPartsDomain;
using TheoreticalPartsDomain;
using Legacy.CoreView;
using Legacy.CoreView.ResultFile;
using System.Reflection;
using LogStrings = DataServerResources.Properties.LogStrings;

namespace Legacy.DataProcessor
{
    /// <summary>
    /// Expects its parameter to be a CycleInfo, but the cast happens only in processRequest and not
    /// at construction.
    /// </summary>
    class LegacyGetFeaturesObjectProcessor : LegacyDataProcessor
    {
        #region construct

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="options">Service options.</param>
        /// <param name="parameter">The search criteria.</param>
        public LegacyGetFeaturesObjectProcessor(ServiceOptions options, object parameter = null) : base(options)
        {
            // Builds a "type.method" header for the enter and exit log lines; if ReflectedType is
            // null, the type part is an empty string.
            string messageHeader = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(messageHeader);
                // No validation happens here, so a null or wrongly typed parameter is accepted and
                // fails later in processRequest.
                searchCriteria = parameter;
                logger.LogExit(messageHeader);
            }
            catch (Exception type)
            {
                logger.LogExit(messageHeader);
                throw;
            }
        }

        #endregion

        #region IDataProcessor Members

        public override object processRequest()
        {
            string messageHeader = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(messageHeader);
            try
            {
                // The null criterion is rejected before any database context is opened.
                if (searchCriteria == null)
                    throw new Exception(DataServerResources.Properties.Resources.DataServerInvalidInputParameter);

                // call the code to get the results
                var mpBLL = new MeasuredPartsBusinessLogicCore(serviceOptions.databaseConnection);
                var tpBLL = new TheoreticalPartsBusinessLogicCore(serviceOptions.databaseConnection);
                // The nested using blocks dispose both contexts when the result is returned or an
                // exception escapes.
                using (var context = new MeasuredPartsContext(mpBLL.databaseConnection, mpBLL.databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    using (var theoContext = new TheoreticalPartsContext(tpBLL.databaseConnection, tpBLL.databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                    {
                        // A criterion that is not a CycleInfo throws InvalidCastException here,
                        // and the catch below logs exit and rethrows it.
                        var searchResult = getResultFileFromCycleInfo(context, theoContext, (CycleInfo) searchCriteria);
                        // The context log is read after the query, so it holds the SQL that the
                        // measured-part lookup just issued.
                        logger.LogSQL(context.Log.ToString());
                        logger.LogExit(messageHeader);
                        return searchResult;
                    }
                }
            }
            catch (Exception er)
            {
                logger.LogExit(messageHeader);
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Finds the measured part first and then the theoretical part through that part's
        /// THEORETICAL_PARTS_ID, so the second lookup depends on the first.
        /// </summary>
        private ResultFile getResultFileFromCycleInfo(MeasuredPartsContext context, TheoreticalPartsContext theoContext, CycleInfo cycleInfo)
        {
            string messageHeader = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(messageHeader);
            try
            {
                // The match on DATE_TIME is exact, so stored times must equal the UTC form of
                // Start to the same precision.
                var searchDate = cycleInfo.Start.UtcDateTime;
                // SingleOrDefault returns null when no row matches and throws when two parts share
                // the serial number and timestamp.
                var measuredResult = (from measuredParts in context.MEASURED_PARTS
                                     where measuredParts.SERIAL_NUMBER == cycleInfo.SerialNumber &&
                                            measuredParts.DATE_TIME == searchDate
                                     select new
                                                {
                                                    measuredParts
                                                }).SingleOrDefault();
                
                if (measuredResult == null)
                    throw new Exception("Unable to locate measured part.");

                // Exactly one theoretical part may carry that ID; zero gives null and the error
                // below, while more than one throws.
                var theoResult = (from theoreticalParts in theoContext.THEORETICAL_PARTS
                                  where theoreticalParts.ID == measuredResult.measuredParts.THEORETICAL_PARTS_ID
                                  select new
                                             {
                                                 theoreticalParts
                                             }).SingleOrDefault();

                if (theoResult == null)
                    throw new Exception("Unable to locate theoretical part.");

                // Builds the generator from the theoretical definition and the measured data that
                // were just loaded.
                var resultFileGenerator = new ResultFileGenerator(theoResult.theoreticalParts, measuredResult.measuredParts);

                var resultFile = resultFileGenerator.convert(null);
                
                logger.LogExit(messageHeader);
                return resultFile;
            }
            catch (Exception er)
            {
                logger.LogExit(messageHeader);
                throw;
            }
        }
    }
}
