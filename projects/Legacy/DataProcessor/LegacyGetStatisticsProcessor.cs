/*
 * Produces a CycleStatistics for one measurement cycle, choosing between two sources.
 * processRequest looks up stored STATIC_STATISTICS rows for the measured part that matches the
 * cycle's serial number and date/time and has CYCLE_COMPLETE equal to 89. If any rows are found,
 * retrieveStatistics copies their stored percentages. Otherwise retrieveStreamingStatistics gets
 * the measured-parts id through legacyHelper and counts rows per status in measured_features or
 * measured_dimensions. The cycle and StatisticsMode given to the constructor are the shared state,
 * while the logger and database settings come from the base class.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DataServerCommon;
using DataServerResources.Properties;
using Telerik.OpenAccess;
using MeasuredPartsDomain;
using Legacy.CoreView;

namespace Legacy.DataProcessor
{
    /// <summary>
    /// Request processor whose processRequest returns a CycleStatistics object; the cycle and mode
    /// must be supplied at construction, since processRequest reads them from the fields.
    /// </summary>
    public class LegacyGetStatisticsProcessor : LegacyDataProcessor      
    {
        /// <summary>
        /// Supplies SerialNumber and Start for the stored-statistics lookup, and is passed on
        /// unchanged to the id lookup on the streaming path.
        /// </summary>
        private CycleInfo cycleInfo;
        /// <summary>
        /// Feature selects feature columns or the feature table; every other value falls through to
        /// the dimension ones on both paths.
        /// </summary>
        private StatisticsMode statisticsMode;

        public LegacyGetStatisticsProcessor(ServiceOptions options, CycleInfo cycle, StatisticsMode mode)
            : base(options)
        {
            // Qualified method name built with reflection and used as the key for the enter/exit
            // log entries; the catch logs the exit before rethrowing, so a failure still closes
            // the entry.
            String method = String.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType?.FullName, MethodInfo.GetCurrentMethod().Name); try
            {
                logger.LogEnter(method);
                this.statisticsMode = mode;
                this.cycleInfo = cycle;
                logger.LogExit(method);
            }
            catch (Exception)
            { if (logger != null) { logger.LogExit(method); }; throw; };
        }

        public override object processRequest()
        { String method = String.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType?.FullName, MethodInfo.GetCurrentMethod().Name); try
            {
                logger.LogEnter(method);
                // The context is disposed at the end of this block, so the query has to be
                // materialized with ToList inside it.
                using (MeasuredPartsContext measuredPartsContext = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    // DATE_TIME is compared for exact equality, so a stored part matches only if
                    // its time equals the cycle start converted to local time.
                    DateTime searchDate = cycleInfo.Start.LocalDateTime;
                    // This is an inner join, so a matching part with no STATIC_STATISTICS rows
                    // gives an empty list, just like having no matching part; both cases go to the
                    // streaming calculation.
                    var query = (from measuredParts in measuredPartsContext.MEASURED_PARTs
                                    where measuredParts.CYCLE_COMPLETE == 89
                                    && measuredParts.SERIAL_NUMBER == cycleInfo.SerialNumber // part serial number
                                    && measuredParts.DATE_TIME == searchDate // part date/time parsed to start handshake date/time
                                    join staticStats in measuredPartsContext.STATIC_STATISTICs on measuredParts.ID equals staticStats.MEASURED_PARTS_ID
                                    select staticStats);
                    logger.LogSQL(measuredPartsContext.Log.ToString());
                    CycleStatistics statistics = new CycleStatistics();
                    // Runs the query; one row per status is expected for the part.
                    List<STATIC_STATISTICS> list = query.ToList();
                    if (!list.Any())
                        retrieveStreamingStatistics(cycleInfo, statistics, statisticsMode);
                    else retrieveStatistics(list, statistics, statisticsMode);
                    // On the stored path, fields with no matching status row keep whatever value a
                    // new CycleStatistics starts with, whereas the streaming path sets all six.
                    return statistics;
                }
            }
            catch (Exception)
            { logger.LogExit(method); throw; };        
        }

        /// <summary>
        /// retrieves the statistics from the DB.
        /// The level of statistics retrieved depends on the <paramref name="mode"/>
        /// </summary>
        public void retrieveStatistics(List<STATIC_STATISTICS> stats, CycleStatistics cycleStats, StatisticsMode mode)
        {
            try
            {
                // Rows are applied in list order, so if two rows share a status the later one
                // overwrites the earlier. Matching is exact and case-sensitive, and unknown
                // statuses are ignored.
                foreach (STATIC_STATISTICS item in stats)
                {
                    // Mode only chooses which stored percentage column is read; the value is
                    // copied as-is, with null kept as null, and nothing is recalculated.
                    if (mode == StatisticsMode.Feature)
                    {
                        // Calculate the FEATURE Percentage
                        switch (item.STATUS)
                        {
                            case "Ok":
                                cycleStats.OK = item.FEATURE_PERCENTAGE.HasValue ? (double?)item.FEATURE_PERCENTAGE : null;
                                break;
                            case "OutOfTolerance":
                                cycleStats.OutOfTolerance = item.FEATURE_PERCENTAGE.HasValue ? (double?)item.FEATURE_PERCENTAGE : null;
                                break;
                            case "Rejected":
                                cycleStats.Rejected = item.FEATURE_PERCENTAGE.HasValue ? (double?)item.FEATURE_PERCENTAGE : null;
                                break;
                            case "Trending":
                                cycleStats.Trending = item.FEATURE_PERCENTAGE.HasValue ? (double?)item.FEATURE_PERCENTAGE : null;
                                break;
                            // Stored rows use MeasuredNextCycle where the counting path matches
                            // NEXTCYCLE; both end up in NextCycle.
                            case "MeasuredNextCycle":
                                cycleStats.NextCycle = item.FEATURE_PERCENTAGE.HasValue ? (double?)item.FEATURE_PERCENTAGE : null;
                                break;
                            case "FailedToMeasure":
                                cycleStats.FailedToMeasure = item.FEATURE_PERCENTAGE.HasValue ? (double?)item.FEATURE_PERCENTAGE : null;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Calculate the DIMENSION Percentage
                        switch (item.STATUS)
                        {
                            case "Ok":
                                cycleStats.OK = item.DIMENSION_PERCENTAGE.HasValue ? (double?)item.DIMENSION_PERCENTAGE : null;
                                break;
                            case "OutOfTolerance":
                                cycleStats.OutOfTolerance = item.DIMENSION_PERCENTAGE.HasValue ? (double?)item.DIMENSION_PERCENTAGE : null;
                                break;
                            case "Rejected":
                                cycleStats.Rejected = item.DIMENSION_PERCENTAGE.HasValue ? (double?)item.DIMENSION_PERCENTAGE : null;
                                break;
                            case "Trending":
                                cycleStats.Trending = item.DIMENSION_PERCENTAGE.HasValue ? (double?)item.DIMENSION_PERCENTAGE : null;
                                break;
                            case "MeasuredNextCycle":
                                cycleStats.NextCycle = item.DIMENSION_PERCENTAGE.HasValue ? (double?)item.DIMENSION_PERCENTAGE : null;
                                break;
                            case "FailedToMeasure":
                                cycleStats.FailedToMeasure = item.DIMENSION_PERCENTAGE.HasValue ? (double?)item.DIMENSION_PERCENTAGE : null;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs a fixed resource message without the exception object, then rethrows with
                // throw; so the caller gets the original exception and stack trace.
                logger.LogError(Resources.RetrieveStatisticsError, null);
                throw;
            }
        }

        public void retrieveStreamingStatistics(CycleInfo cycleInfo, CycleStatistics cycleStats, StatisticsMode mode)
        {
            try
            {
                // The stored-statistics query returned only statistics rows, so no part id is at
                // hand; the helper resolves it from the cycle with the same connection and
                // configuration.
                long measuredPartsId = this.legacyHelper.retrieveMeasuredPartsId(cycleInfo, this.databaseConfiguration, this.databaseConnection);

                if (mode == StatisticsMode.Feature)
                {
                    // Feature counts MEASURED_FEATURES and every other mode counts
                    // MEASURED_DIMENSIONS; either call overwrites all six values in cycleStats.
                    calculateFeatureCycleStatistics(cycleStats, measuredPartsId);
                }
                else
                {
                    calculateDimensionCycleStatistics(cycleStats, measuredPartsId);
                }
            }
            catch (Exception e)
            {
                logger.LogError(Resources.RetrieveStreamingStatisticsError, null);
                throw;
            }
        }

        /// <summary>
        /// Helper method to retrieve Feature statistics from RENVATEC Database
        /// and calculate OK, Trending, OutofTolerance and Rejected percentages
        /// using the MEASURED_FEATURES table
        /// </summary>
        public void calculateFeatureCycleStatistics(CycleStatistics statistics, long measuredPartsId)
        {
            try
            {
                int totalRecords = 0;
                // measuredPartsId is a long, so it is appended as plain digits. Grouping by status
                // returns one row per distinct status with its count, and each count is at least
                // 1.
                string sqlCmd = "select Count(*) as recCount, status " +
                                " from measured_features" +
                                " where measured_parts_id = " + measuredPartsId +
                                " group by status";
                List<RecordSet> query;
                using (MeasuredPartsContext measuredPartsContext = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    // ToList runs the query before the context is disposed; the loops below work
                    // only on this in-memory list.
                    query = measuredPartsContext.ExecuteQuery<RecordSet>(sqlCmd).ToList();
                    logger.LogSQL(measuredPartsContext.Log.ToString());
                }

                // obtain the total records
                foreach (RecordSet r in query)
                {
                    // The total over all statuses is the denominator, so the six fractions add up
                    // to 1 only when every status is one of the six handled. Example: OK 9,
                    // Trending 2 and one unknown status give a total of 12, OK 0.75, Trending
                    // about 0.167, and 0.083 recorded nowhere.
                    totalRecords += r.recCount;
                }

                // initialize the repective stat totals
                statistics.OK = 0;
                statistics.OutOfTolerance = 0;
                statistics.Rejected = 0;
                statistics.Trending = 0;
                statistics.FailedToMeasure = 0;
                statistics.NextCycle = 0;

                // Because each grouped count is at least 1, a non-empty list guarantees
                // totalRecords > 0, so there is no division by zero; with no rows, all six values
                // stay 0.
                if (query.Any())
                {
                    foreach (RecordSet r in query)
                    {
                        // Upper-casing makes the match ignore case. Results are fractions between
                        // 0 and 1, not percentages; for example, 3 rows out of 12 gives 0.25.
                        switch (r.status.ToString(CultureInfo.InvariantCulture).ToUpper())
                        {
                            case "FAILEDTOMEASURE":
                                statistics.FailedToMeasure = (double)r.recCount / totalRecords;
                                break;
                            case "NEXTCYCLE":
                                statistics.NextCycle = (double)r.recCount / totalRecords;
                                break;
                            case "OK":
                                statistics.OK = (double)r.recCount / totalRecords;
                                break;
                            case "OUTOFTOLERANCE":
                                statistics.OutOfTolerance = (double)r.recCount / totalRecords;
                                break;
                            case "REJECTED":
                                statistics.Rejected = (double)r.recCount / totalRecords;
                                break;
                            case "TRENDING":
                                statistics.Trending = (double)r.recCount / totalRecords;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Same log-and-rethrow pattern as the other methods; the resource message
                // identifies the feature calculation.
                logger.LogError(Resources.StatisticsForCycleCalculateFeatureStatsError, null);
                throw;
            }
        }

        /// <summary>
        /// Helper method to retrieve Dimension statistics from RENVATEC Database
        /// and calculate OK, Trending, OutofTolerance and Rejected percentages
        /// using the MEASURED_DIMENSIONS table
        /// </summary>
        public void calculateDimensionCycleStatistics(CycleStatistics statistics, long measuredPartsId)
        {
            try
            {
                int totalRecords = 0;
                string sqlCmd = "select Count(*) as recCount, status " +
                                " from measured_dimensions" +
                                " where measured_parts_id = " + measuredPartsId +
                                " group by status";
                List<RecordSet> query;
                using (MeasuredPartsContext measuredPartsContext = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    query = measuredPartsContext.ExecuteQuery<RecordSet>(sqlCmd).ToList();
                    logger.LogSQL(measuredPartsContext.Log.ToString());
                }

                // obtain the total records
                foreach (RecordSet r in query)
                {
                    totalRecords += r.recCount;
                }

                // initialize the repective stat totals
                statistics.OK = 0;
                statistics.OutOfTolerance = 0;
                statistics.Rejected = 0;
                statistics.Trending = 0;
                statistics.FailedToMeasure = 0;
                statistics.NextCycle = 0;

                // Equivalent to the feature method's query.Any() guard, written on the total; an
                // empty result leaves every value at 0.
                if (totalRecords > 0)
                {
                    foreach (var r in query)
                    {
                        // Matching and arithmetic are identical to
                        // calculateFeatureCycleStatistics; only the table queried differs.
                        switch (r.status.ToString(CultureInfo.InvariantCulture).ToUpper())
                        {
                            case "FAILEDTOMEASURE":
                                statistics.FailedToMeasure = (double)r.recCount / totalRecords;
                                break;
                            case "NEXTCYCLE":
                                statistics.NextCycle = (double)r.recCount / totalRecords;
                                break;
                            case "OK":
                                statistics.OK = (double)r.recCount / totalRecords;
                                break;
                            case "OUTOFTOLERANCE":
                                statistics.OutOfTolerance = (double)r.recCount / totalRecords;
                                break;
                            case "REJECTED":
                                statistics.Rejected = (double)r.recCount / totalRecords;
                                break;
                            case "TRENDING":
                                statistics.Trending = (double)r.recCount / totalRecords;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.LogError(Resources.StatisticsForCycleCalculateDimensionStatsError, null);
                throw;
            }
        }

        // Statistics class used by calculateFeatureCycleStatistics() and calculateDimensionCycleStatistics()
        private class RecordSet
        {
            /// <summary>
            /// The property names equal the column aliases in both SQL strings (recCount, status),
            /// which is how query results bind to them; renaming either side breaks that binding.
            /// </summary>
            public int recCount { get; set; }
            public string status { get; set; }

            public RecordSet() { }
        }
    }

} //namespace Legacy.DataProcessor
