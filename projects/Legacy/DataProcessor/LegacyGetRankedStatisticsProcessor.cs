using System.Collections.Generic;
using System.Linq;
using Telerik.OpenAccess;
using DataServerCommon;
using System;
using MeasuredPartsDomain;
using Telerik.OpenAccess.FetchStrategies;
using System.Reflection;
using DataServerDataContracts;
using Legacy.CoreView;
using System.Data.Common;
using DataServerResources.Properties;
using Telerik.OpenAccess.Data.Common;

namespace Legacy.DataProcessor
{
    /// <summary>
    /// Processes the request for cp, cpk and pist from the core view
    /// extends the data processor
    /// </summary>
    public class
    LegacyGetRankedStatisticsProcessor
        : LegacyDataProcessor
    {

        #region Fields

        // The unit that the statistics are being performed on
        private string cell;

        // The part for the statistics
        private string part;

        // Mode to calculate for the statistics - (feature or part)
        private StatisticsMode statisticsMode;

        // The focus to be used for the statistics - top cp, cpk or pist
        private StatisticFocus focus;

        // The number of cycles to examine for each feature in the statistics calculation
        private int numCycles;

        // The number of statistics to be returned to the client
        private int numStatistics;

        // The features for which the statistics are being calculated
        private string name;

        private string bundle;

        #endregion

        #region Constructor

        /// <summary>
        /// Processes the request for cp, cpk and pist from the core view
        /// </summary>
        /// <param name="options">Options used by the processor during the request</param>
        /// <param name="cellName">The cell / unit being calculated for</param>
        /// <param name="partName">The part being calculated for</param>
        /// <param name="mode">Mode to run - feature or part</param>
        /// <param name="statisticFocus">Value to focus on statistics calculation CP, CPK or PIST</param>
        /// <param name="numberOfCycles">The number of cycles to be examined</param>
        /// <param name="numberOfStatistics">The number of statistics to be returned</param>
        /// <param name="featureName">The features for which the statistics are calculated</param>
        public
        LegacyGetRankedStatisticsProcessor(
            ServiceOptions options,
            string cellName,
            string partName,
            StatisticsMode mode,
            StatisticFocus statisticFocus,
            int numberOfCycles,
            int numberOfStatistics,
            string featureName,
            string bundleSetup)
            : base(options)
        {
            // The method name is read by reflection so the enter and exit log lines carry the full
            // type name without hard-coding it.
            MethodBase method = MethodBase.GetCurrentMethod();

            // Get the logging start format for beginning of method with full name including namespace
            string Entering = string.Format(LogStrings.DataServerAPIBaseFormat, (method.ReflectedType != null ? method.ReflectedType.FullName : string.Empty), method.Name);
            try
            {
                logger.LogEnter(Entering);

                //Store the models that have been passed to the processor
                cell = cellName;
                part = partName;
                statisticsMode = mode;
                focus = statisticFocus;
                numCycles = numberOfCycles;
                numStatistics = numberOfStatistics;
                name = featureName;
                bundle = bundleSetup;

                logger.LogExit(Entering);
            }
            catch (Exception)
            {
                // The exit line is still written when a field assignment throws, so enter and exit
                // entries stay paired in the log before the exception is rethrown.
                if (logger != null)
                {
                    logger.LogExit(Entering);
                }
                throw;
            }
        }

        #endregion

        /// The tables used to get the raw data to put into statistics for ranking
        /// MEASURED_PARTS
        ///     -Used to initially build query by for the part Name
        /// MEASURED_FEATURES
        ///     -Part FEATURES is used to build which features belong to the part
        /// MEASURED_FEATURE_DIMENSIONS
        ///     -Cross table to relate dimensions from part features
        /// MEASURED_DIMENSIONS
        ///     -Dimensions are understood by their names not the dimension number
        ///     -Gets the deviations and the status of the measurements
        /// <summary>
        /// Statistics returned from the report engine need to be sorted descendingly based on
        /// their cp, cpk or pist, This will sort the given list to be presented in the proper
        /// order for the core view
        /// </summary>
        /// <param name="statistics">The list of the ranked statistics to sort</param>
        /// <param name="focus">The focus to use to properly determine the order</param>
        private void
            sortStatistics(List<RankedStatistic> statistics, StatisticFocus focus)
        {
            try
            {
                // Each case is the same exchange pass over a different figure. Swapping whenever
                // the entry at j is smaller than the one at i, with both indexes covering the
                // whole list, leaves the list in descending order, highest first. A focus value
                // outside the three cases leaves the list in the order the query produced.
                switch (focus)
                {
                    case StatisticFocus.CP:
                        // The pass is quadratic in the number of entries, which is bounded by the
                        // number of dimensions returned for the requested cycles.
                        for (int i = 0; i < statistics.Count; i++)
                        {
                            for (int j = 0; j < statistics.Count; j++)
                            {
                                // Comparisons with NaN are always false, so the NaN test is the
                                // only way a NaN at j gets exchanged into position i. NaN figures
                                // are therefore moved by this pass rather than left where they
                                // fall.
                                if (statistics[j].CP < statistics[i].CP || Double.IsNaN(statistics[j].CP))
                                {
                                    RankedStatistic temp = statistics[i];
                                    statistics[i] = statistics[j];
                                    statistics[j] = temp;
                                }
                            }
                        }
                        break;
                    case StatisticFocus.CPK:
                        for (int i = 0; i < statistics.Count; i++)
                        {
                            for (int j = 0; j < statistics.Count; j++)
                            {
                                // Same pass as the CP case, ordered by CPK.
                                if (statistics[j].CPK < statistics[i].CPK || Double.IsNaN(statistics[j].CPK))
                                {
                                    RankedStatistic temp = statistics[i];
                                    statistics[i] = statistics[j];
                                    statistics[j] = temp;
                                }
                            }
                        }
                        break;
                    case StatisticFocus.PIST:
                        for (int i = 0; i < statistics.Count; i++)
                        {
                            for (int j = 0; j < statistics.Count; j++)
                            {
                                // Same pass as the PIST case, ordered by PIST.
                                if (statistics[j].PIST < statistics[i].PIST || Double.IsNaN(statistics[j].PIST))
                                {
                                    RankedStatistic temp = statistics[i];
                                    statistics[i] = statistics[j];
                                    statistics[j] = temp;
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception)
            {
                logger.LogError(LogStrings.ErrorSortingStatistics);
                throw;
            }
        }

        /// <summary>
        /// Drops off any statistics over the requested number of statistics
        /// </summary>
        /// <param name="statistics">The statistics list to remove from</param>
        private void
            removeStatistics(List<RankedStatistic> statistics)
        {
            try
            {
                // A count of 0 (all statistics, as LegacyAPI documents it) or a negative count
                // means no limit, and every entry is kept.
                if (numStatistics <= 0)
                {
                    return;
                }
                if (numStatistics == statistics.Count)
                {
                    return;
                }
                // Example: with 10 entries and a count of 3, 7 entries are removed starting at
                // index 3, keeping the three highest. A count larger than the list gives a
                // negative number here, and the list is left unchanged.
                int statisticsToRemove = statistics.Count - numStatistics;
                if (statisticsToRemove <= 0)
                {
                    return;
                }
                statistics.RemoveRange(numStatistics, statisticsToRemove);
            }
            catch (Exception)
            {
                logger.LogError(LogStrings.ErrorRemovingStatistics);
                throw;
            }
        }

        /// <summary>
        /// Converts the report engine's statistics into a ranked statistic object to be presented on the core view
        /// </summary>
        /// <param name="statistic">The report engines statistics generated</param>
        /// <returns>Converted ranked statistic object</returns>
        private RankedStatistic
            getRankedStatistic(Statistics.Data statistic)
        {
            try
            {
                // The capability figures come from the report engine; the cycle count reported is
                // the number of deviations actually grouped, which can be fewer than the number of
                // cycles requested.
                Statistics.ReportEngineStatistics statistics = Statistics.API.getStatistics(statistic);

                return new RankedStatistic() { CP = statistics.cp, CPK = statistics.cpk, PIST = statistics.pist, CyclesFound = statistic.data.Count,  FeatureName = statistic.featureName, DimensionName = statistic.dimensionName, Focus = focus };
            }
            catch (Exception)
            {
                logger.LogError(LogStrings.RankedStatisticsSingleError);
                throw;
            }
        }

        /// <summary>
        /// Takes the statistics results from the report engine and turns them into a ranker
        /// statistics helper object on return
        /// </summary>
        /// <param name="statisticsData">The data used to generate the report engine's statistics</param>
        /// <returns>List of ranked statistics found for return to the client</returns>
        private List<RankedStatistic>
            getRankedStatistics(IEnumerable<Statistics.Data> statisticsData)
        {
            try
            {
                List<RankedStatistic> rankedStatistics = new List<RankedStatistic>();
                foreach (Statistics.Data statistic in statisticsData)
                {
                    //If the statistics mode is feature based run a statistic for each feature on each dimension
                    //otherwise only run on the part
                    if (statisticsMode == StatisticsMode.Feature)
                    {
                        if (name == statistic.featureName)
                        {
                            rankedStatistics.Add(getRankedStatistic(statistic));
                        }
                    }
                    else
                    {
                        rankedStatistics.Add(getRankedStatistic(statistic));
                    }
                }
                //Sort the list to present it correctly on the core view
                sortStatistics(rankedStatistics, focus);
                //Resize the list
                removeStatistics(rankedStatistics);
                return rankedStatistics;
            }
            catch (Exception)
            {
                logger.LogError(LogStrings.RankedStatisticsObjectError);
                throw;
            }
        }

        /// <summary>
        /// This will hold the data from the query so that it can be processed
        /// </summary>
        internal class GetRankedStatisticsRecordSet
        {
            public string FeatureName { get; set; }

            public string DimensionName { get; set; }

            public decimal? Deviation { get; set; }

            public string Status { get; set; }

            public decimal? UpperTolerance { get; set; }

            public decimal? LowerTolerance { get; set; }
        }

        /// <summary>
        /// Queries the database on the data needed to perform statistics
        /// </summary>
        /// <returns>The query collected</returns>
        private List<GetRankedStatisticsRecordSet>
            getDataForStatistics()
        {
            try
            {
                using (MeasuredPartsContext measuredPartsContext = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    // Oracle binds named parameters with a colon and the other supported database
                    // uses an at sign. The same prefix is used in both the SQL text and the
                    // parameter names so they match.
                    string parameterPrefix = databaseConnection == "Oracle" ? ":" : "@";
                    List<DbParameter> parameters = new List<DbParameter>();

                    // The SQL is built as one clause per step, and every later fragment ends with
                    // "and " so the next fragment can be appended. The last fragment closes the
                    // subquery and the ordering, so this fragment order must be kept.
                    string sqlQuery = @"select " +
                                                "feature.name as FeatureName, " +
                                                "dimensions.name as DimensionName, " +
                                                "deviation as Deviation, " +
                                                "dimensions.status as Status, " +
                                                "lower_tolerance as LowerTolerance, " +
                                                "upper_tolerance as UpperTolerance " +
                                            "from " +
                                                "MEASURED_FEATURES feature " +
                                            "join " +
                                                "MEASURED_FEATURE_DIMENSIONS mfd " +
                                            "on " +
                                                "mfd.measured_features_id = feature.id " +
                                            "join " +
                                                "MEASURED_DIMENSIONS dimensions " +
                                            "on " +
                                                "dimensions.id = mfd.measured_dimensions_id " +
                                            "join " +
                                                "THEORETICAL_DIMENSIONS limits " +
                                            "on " +
                                                "limits.id = dimensions.theoretical_dimensions_id " +
                                            "left outer join " +
                                              "MEASURED_PART_ATTRIBUTES mpaBundleSetupName " +
                                            "on " +
	                                          "mpaBundleSetupName.MEASURED_PARTS_ID = feature.measured_parts_id " +
                                              "and mpaBundleSetupName.PART_ATTRIBUTE_NAME = 'BundleSetupName' " +
                                            "where ";

                    if (statisticsMode == StatisticsMode.Feature)
                    {
                        // In feature mode the feature filter comes first so the text still reads
                        // "where ... and" regardless of mode.
                        sqlQuery += "feature.name = " + parameterPrefix + "featureName and ";
                        parameters.Add(new OAParameter { ParameterName = parameterPrefix + "featureName", Value = name ?? string.Empty });
                    }

                    if (databaseConnection == "Oracle")
                    {
                        // Oracle has no TOP. The inner subquery orders parts by time, newest
                        // first, and the outer rownum limit in the closing fragment keeps the
                        // newest numCycles of them. Rownum must be applied outside the ordered
                        // subquery, or it would cut before the ordering.
                        sqlQuery += "feature.id = mfd.measured_features_id and dimensions.id = mfd.measured_dimensions_id and dimensions.theoretical_dimensions_id = limits.id and feature.measured_parts_id in (select * from (select id from measured_parts where name = " + parameterPrefix + "partName and ";
                    }
                    else
                    {
                        // TOP with the date ordering in the closing fragment keeps the newest
                        // numCycles parts. The count is an int joined into the text, because a
                        // limit is written here rather than bound as a parameter.
                        sqlQuery += "feature.id = mfd.measured_features_id and dimensions.id = mfd.measured_dimensions_id and dimensions.theoretical_dimensions_id = limits.id and feature.measured_parts_id in (select top " + numCycles + " id from measured_parts where name = " + parameterPrefix + "partName and ";
                    }
                    // A null part or cell is bound as an empty string, so the query returns no
                    // rows instead of failing on a null parameter.
                    parameters.Add(new OAParameter { ParameterName = parameterPrefix + "partName", Value = part ?? string.Empty });

                    // The bundle filter is added only for a non-null bundle. An empty string is
                    // still applied as a filter.
                    if (bundle != null)
                    {
                        sqlQuery += "id in (select MEASURED_PARTS_ID from MEASURED_PART_ATTRIBUTES where PART_ATTRIBUTE_NAME = 'BundleSetupName' and VALUE = " + parameterPrefix + "bundleSetup) and ";
                        parameters.Add(new OAParameter { ParameterName = parameterPrefix + "bundleSetup", Value = bundle });
                    }

                    if (databaseConnection == "Oracle")
                    {
                        // Rows come back ordered by dimension name, then feature name, then by part
                        // id descending. Grouping relies on this order, because all rows of one
                        // feature's dimension must be adjacent. A numCycles of 0 (all cycles)
                        // leaves the rownum limit out.
                        sqlQuery += "location = " + parameterPrefix + "cellName order by date_time desc)" + (numCycles > 0 ? " where rownum <= " + numCycles : "") + ") order by dimensions.name desc, feature.name, feature.measured_parts_id desc";
                    }
                    else
                    {
                        sqlQuery += "location = " + parameterPrefix + "cellName order by date_time desc) order by dimensions.name desc, feature.name, feature.measured_parts_id desc";
                    }
                    parameters.Add(new OAParameter { ParameterName = parameterPrefix + "cellName", Value = cell ?? string.Empty });

                    logger.LogInfo(sqlQuery);
                    List<
                        GetRankedStatisticsRecordSet>
                        queryResult =
                        measuredPartsContext.ExecuteQuery<
                            GetRankedStatisticsRecordSet>(sqlQuery, parameters.ToArray()).ToList();
                    // The context log is written after execution so it contains the statement that
                    // was actually sent.
                    logger.LogSQL(measuredPartsContext.Log.ToString());


                    return queryResult;
                }
            }
            catch (Exception)
            {
                logger.LogError(LogStrings.DatabaseDataError);
                throw;
            }
        }

        /// <summary>
        /// Takes the query collected and organizes it into related statistics data
        /// used to generate the various statistics
        /// </summary>
        /// <param name="data">The query result to use in the generation</param>
        /// <returns>Statistic Data Objects</returns>
        private IEnumerable<Statistics.Data>
            generateStatisticsObjects(List<GetRankedStatisticsRecordSet> data)
        {
            try
            {
                // Rows are grouped by feature and dimension name, in the order the query returns
                // them, so dimensions of the same name under different features stay apart.
                string currentDimension = null;
                string currentFeature = null;

                List<Statistics.Data> statisticsData = new List<Statistics.Data>();

                Statistics.Data tempData = null;

                for (int i = 0; i < data.Count; i++)
                {
                    if (data[i].DimensionName != currentDimension || data[i].FeatureName != currentFeature)
                    {
                        // A finished group is kept only if it has at least one deviation and both
                        // tolerances. Otherwise the report engine would have nothing to compute
                        // against, so incomplete dimensions are silently left out of the ranking.
                        if (tempData != null && tempData.data.Count != 0 && tempData.upperToleranceFound &&
                            tempData.lowerToleranceFound)
                        {
                            statisticsData.Add(tempData);
                        }
                        tempData = new Statistics.Data();
                        currentDimension = data[i].DimensionName;
                        currentFeature = data[i].FeatureName;
                        tempData.partName = part;
                        tempData.dimensionName = data[i].DimensionName;
                        tempData.featureName = data[i].FeatureName;

                        //The nominal is always zero so just store it straight
                        tempData.nominal = 0.0;

                        // A tolerance may be null on the first row of a group. The else branch
                        // below keeps looking at later rows until a value is found, and the first
                        // non-null value wins.
                        if (data[i].UpperTolerance != null)
                        {
                            tempData.upperTolerance = Convert.ToDouble(data[i].UpperTolerance);
                            tempData.upperToleranceFound = true;
                        }
                        if (data[i].LowerTolerance != null)
                        {
                            tempData.lowerTolerance = Convert.ToDouble(data[i].LowerTolerance);
                            tempData.lowerToleranceFound = true;
                        }

                        tempData.data = new List<Statistics.MeasuredData>();

                        // Rows with a null deviation still start the group and can supply
                        // tolerances, but they add no measurement.
                        if (data[i].Deviation != null)
                        {

                            Statistics.MeasuredData measuredData = new Statistics.MeasuredData
                            {
                                deviation =
                                    Convert.ToDouble(
                                        data[i]
                                            .Deviation),
                                status = data[i].Status
                            };
                            tempData.data.Add(measuredData);
                        }
                    }
                    else
                    {
                        if (tempData.upperToleranceFound == false)
                        {
                            if (data[i].UpperTolerance != null)
                            {
                                tempData.upperTolerance = Convert.ToDouble(
                                        data[i].UpperTolerance);
                                tempData.upperToleranceFound = true;
                            }
                        }
                        if (tempData.lowerToleranceFound == false)
                        {
                            if (data[i].LowerTolerance != null)
                            {
                                tempData.lowerTolerance = Convert.ToDouble(
                                        data[i].LowerTolerance);
                                tempData.lowerToleranceFound = true;
                            }
                        }

                        if (data[i].Deviation != null)
                        {
                            Statistics.MeasuredData measuredData = new Statistics.MeasuredData
                            {
                                deviation =
                                    Convert.ToDouble(
                                        data[i]
                                            .Deviation),
                                status = data[i].Status
                            };
                            tempData.data.Add(measuredData);
                        }
                    }
                }

                // The final group is never closed by a change of name inside the loop, so it is
                // checked and added here under the same rule. An empty input leaves the result
                // list empty.
                if (tempData != null && tempData.data.Count != 0 && tempData.upperToleranceFound &&
                    tempData.lowerToleranceFound)
                {
                    statisticsData.Add(tempData);
                }

                return statisticsData;
            }
            catch (Exception)
            {
                logger.LogError(LogStrings.ErrorGettingStatisticDataObjects);
                throw;
            }
        }

        /// <summary>
        /// Processes the request from the core view for pist, cp and cpk
        /// </summary>
        /// <returns>The ranked features related for the core view</returns>
        public override object
            processRequest()
        {
            try
            {
                List<GetRankedStatisticsRecordSet> queryStatisticsData = getDataForStatistics();
                // No rows at all is treated as an error rather than an empty ranking. Rows that
                // are all filtered out during grouping still produce an empty list without an
                // error.
                if (queryStatisticsData.Count == 0)
                {
                    throw new Exception(LogStrings.NoCycleDataFound);
                }
                IEnumerable<Statistics.Data> statisticsData = generateStatisticsObjects(queryStatisticsData);
                //Grab the ranked statistics
                List<RankedStatistic> results = getRankedStatistics(statisticsData);
                // Status is returned with default values, and the ranked list is already sorted
                // and trimmed.
                return new RankedStatisticsHelper { rankedStatistics = results, status = new StatusInformation() }; 
            }
            catch (Exception)
            {
                logger.LogError(LogStrings.ErrorCalculatingRankedStatistics);
                throw;
            }
        }
    }
}
