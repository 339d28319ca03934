/*
 * Ranks the features or dimensions that most often carry a given cycle status within a cell's most
 * recent measured parts. For each ranked name it then reports what fraction of those parts fell
 * into each status. The constructor stores the search criteria, and processRequest builds raw SQL
 * in two dialects chosen by databaseConnection. The queries are a subquery of recent part ids, a
 * ranking query over it, a total-part count, and one status breakdown query per ranked name. Each
 * query runs in its own short-lived MeasuredPartsContext, and its SQL log is written out.
 * processRequest may lower the stored numCycle to the actual part count, and the returned
 * TopStatisticsHelper carries that value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataServerDomain;
using MeasuredPartsDomain;
using Legacy.CoreView;
using System.Data.Common;

namespace Legacy.DataProcessor
{
    public class LegacyGetTopStatisticsProcessor : LegacyDataProcessor
    {
        /// <summary>
        /// private class used to store statistics data from database query
        /// </summary>
        private class RecordSet
        {
            public int recCount { get; set;}
            public string dimName { get; set; }
            public string featureName { get; set; }
            public string status { get; set; }
        };

        /// <summary>
        /// Location value the sampled measured parts must match.
        /// </summary>
        private String cell;
        /// <summary>
        /// Chooses between measured_features and measured_dimensions as the table to rank.
        /// </summary>
        private StatisticsMode mode;
        /// <summary>
        /// Status counted when ranking; its enum name text is compared with the status column.
        /// </summary>
        private CycleStatus statusType;
        /// <summary>
        /// Number of most recent parts that form the sample; processRequest may overwrite it with a
        /// smaller actual count.
        /// </summary>
        private int numCycle;
        /// <summary>
        /// Maximum number of ranked names returned.
        /// </summary>
        private int topNum;
        /// <summary>
        /// Optional part name filter; null means every part in the cell.
        /// </summary>
        private string partName;
        /// <summary>
        /// Optional bundle setup value. When it is set, parts must have a matching attribute row;
        /// when it is null, no attribute join is made.
        /// </summary>
        private string bundleSetup;
        //constructor to pass the search criteria
        public LegacyGetTopStatisticsProcessor(DataServerCommon.ServiceOptions options, string cellForStatistics, StatisticsMode characteristicMode, CycleStatus cycleStatusType, int numberOfCycles, int topNumberToSelect, string partNameForStatistics, string bundleSetupForStatistics ) : base(options)
        {
            Type reflectedType = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType;
            String strEntryLog = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, reflectedType != null ? reflectedType.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(strEntryLog);
                cell = cellForStatistics;
                mode = characteristicMode;
                statusType = cycleStatusType;
                numCycle = numberOfCycles;
                topNum = topNumberToSelect;
                partName = partNameForStatistics;
                bundleSetup = bundleSetupForStatistics;

                logger.LogExit(strEntryLog);
            }
            catch (Exception)
            {
                if (logger != null) { logger.LogExit(strEntryLog); }
                throw;
            }

        }

        //doubles single quotes so a value can be used inside a quoted SQL literal
        private static string escapeSql(string value)
        {
            // For example, a part name A'B becomes A''B, which the database reads back as A'B;
            // null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Process request for GetTopStatistics method
        /// </summary>
        /// <returns>TopStatisticsHelper holding the list of TopStatistic obejcts</returns>
        public override Object processRequest()
        {
            Type reflectedType = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType;
            String strEntryLog = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, reflectedType != null ? reflectedType.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            List<TopStatistic> data = new List<TopStatistic>();
            try
            {
                logger.LogEnter(strEntryLog);
                string queryString;
                string baseQueryString;
                // Any value other than exactly "Oracle" takes the TOP syntax. Both branches
                // produce a parenthesised subquery of part ids, newest date_time first and capped
                // at numCycle. It ends in a space so it can be appended directly after "in".
                if(databaseConnection == "Oracle")
                {
                    if (bundleSetup == null)
                    {
                        // Oracle assigns rownum before ORDER BY, so the ordering sits in an inner
                        // select and the row cap is applied in the outer one.
                        baseQueryString = "(select * from (select mp.id from measured_parts mp where location = '"+ escapeSql(cell) + "' ";
                        if (partName != null)
                        {
                            baseQueryString += "and mp.name = '" + escapeSql(partName) + "' ";
                        }
                        baseQueryString += "order by mp.date_time desc) where rownum <= " + numCycle.ToString(System.Globalization.CultureInfo.InvariantCulture) + ") ";   
                    }
                    else
                    {
                        // The bundle variant joins each part to its attribute rows. It keeps parts
                        // whose attribute, named by the resource string, has the requested value.
                        baseQueryString = "(select * from (select mp.id from measured_parts mp, measured_part_attributes mpa where location = '"+ escapeSql(cell) + "' and measured_parts_id = mp.id and part_attribute_name = '" + DataServerResources.Properties.LogStrings.GetTopStatisticsBundleSetupName + "' ";
                        if (partName != null)
                        {
                            baseQueryString += "and mp.name = '" + escapeSql(partName) + "' ";
                        }
                        baseQueryString += "and value = '" + escapeSql(bundleSetup) + "' order by mp.date_time desc) where rownum <= " + numCycle.ToString(System.Globalization.CultureInfo.InvariantCulture) + ") ";                        
                    }
                }
               else
                {
                    if (bundleSetup == null)
                    {
                        baseQueryString = "(select top " + numCycle.ToString(System.Globalization.CultureInfo.InvariantCulture) + " mp.id from measured_parts mp where location = '"+ escapeSql(cell) + "' ";   
                    }
                    else
                    {
                        baseQueryString = "(select top " + numCycle.ToString(System.Globalization.CultureInfo.InvariantCulture) + " mp.id from measured_parts mp, measured_part_attributes mpa where location = '"+ escapeSql(cell) + "' and measured_parts_id = mp.id and part_attribute_name = '" + DataServerResources.Properties.LogStrings.GetTopStatisticsBundleSetupName + "' and value = '" + escapeSql(bundleSetup) + "' ";
                    }
                    // In the TOP branch, the part filter follows either FROM clause, so it is
                    // shared. The order by added next must come after all WHERE conditions.
                    if (partName != null)
                    {
                        baseQueryString += "and mp.name = '" + escapeSql(partName) + "' ";
                    }
                    baseQueryString += "order by mp.date_time desc) ";
                }
            
                // The ranking query counts rows of the requested status per name within the
                // sampled parts. It sorts by count descending, then name ascending so ties have a
                // fixed order, and keeps topNum rows. With numCycle 50 and topNum 5, it returns at
                // most five names drawn from the 50 newest parts.
                if (mode == StatisticsMode.Feature)
                {
                    if(databaseConnection == "Oracle")
                    {
                        queryString = "select * from (select Count(*) as recCount, name as featureName, status from measured_features where status = '" + statusType.ToString() + "' and measured_parts_id in " + baseQueryString;
                        // Same rownum wrapping as the subquery, so the topNum cap applies after
                        // sorting.
                        queryString += "group by name, status order by recCount desc, featureName asc) where rownum <= " + topNum.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        queryString = "select top " + topNum.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Count(*) as recCount, name as featureName, status from measured_features where status = '" + statusType.ToString() + "' and measured_parts_id in " + baseQueryString;
                        queryString += "group by name, status order by RecCount desc, featureName asc";
                    }
                }
                else
                {
                    if(databaseConnection == "Oracle")
                    {
                        queryString = "select * from (select Count(*) as recCount, name as dimName, md.status as status from measured_dimensions md where status = '" + statusType.ToString() + "' and md.measured_parts_id in " + baseQueryString;
                        queryString += "group by name, status order by recCount desc, dimName asc) where rownum <= " + topNum.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        queryString = "select top " + topNum.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Count(*) as recCount, md.name as dimName, md.status as status from measured_dimensions md where md.status = '" + statusType.ToString() + "' and md.measured_parts_id in " + baseQueryString;
                        queryString += "group by md.name, md.status order by RecCount desc, dimName asc";                        
                    }
                }

                List<RecordSet> recordSets;
                using (MeasuredPartsContext queryContext1 = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                     // ToList materialises the rows inside the using block, before the context is
                     // disposed; the generated SQL is logged afterwards.
                     recordSets = queryContext1.ExecuteQuery<RecordSet>(queryString).ToList<RecordSet>();

                    logger.LogSQL(queryContext1.Log.ToString());
                }

                // No name had the requested status in the sample, so the request fails rather than
                // returning an empty list.
                if (recordSets.Count == 0)
                {
                    throw new Exception("getTopStatistics --- No Data Found");
                }

                // Counts every matching part for the cell, using the same bundle and part filters
                // as the subquery but without the numCycle cap.
                if (bundleSetup == null)
                {
                    queryString = "select count(*) as recCount from measured_parts mp where location = '" + escapeSql(cell) + "' ";
                }
                else
                {
                    queryString = "select count(*) as recCount from measured_parts mp, measured_part_attributes mpa where location = '" + escapeSql(cell) + "' and measured_parts_id = mp.id and part_attribute_name = '" + DataServerResources.Properties.LogStrings.GetTopStatisticsBundleSetupName + "' and value = '" + escapeSql(bundleSetup) + "' ";
                }
                if (partName != null)
                {
                    queryString += "and mp.name = '" + escapeSql(partName) + "' ";
                }

                List<RecordSet> recCount;
                using (MeasuredPartsContext queryContext1 = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    recCount = queryContext1.ExecuteQuery<RecordSet>(queryString).ToList<RecordSet>();

                    logger.LogSQL(queryContext1.Log.ToString());
                }
                // An empty count result is treated as missing data and raises the resource
                // message.
                if (!recCount.Any())
                {
                    throw new Exception(DataServerResources.Properties.LogStrings.GetTopStatisticsNoDataFound);
                }

                //get the number of measured parts for percentage
                int numOfMeasuredPart = recCount[0].recCount;
                // The divisor is the smaller of the requested sample size and the real part count.
                // With numCycle 50 and 30 matching parts, both become 30; with 80 matching parts,
                // the divisor stays 50. numCycle is updated so the returned helper reports the
                // sample size actually used.
                if (numOfMeasuredPart > numCycle)
                {
                    numOfMeasuredPart = numCycle;
                }
                else
                {
                    numCycle = numOfMeasuredPart;
                }

                // Runs one extra query per ranked name, so there are at most topNum additional
                // round trips.
                foreach (RecordSet record in recordSets)
                {
                    if (mode == StatisticsMode.Feature)
                    {
                        // Unlike the ranking query, this one has no status filter. It yields a
                        // count for every status the name has within the same sampled parts.
                        queryString = "select Count(*) as recCount, status from measured_features mf where mf.name = '" + escapeSql(record.featureName) + "' and mf.measured_parts_id in " + baseQueryString;
                        queryString += "group by status order by status";
                    }
                    else
                    {
                        queryString = "select Count(*) as recCount, status from measured_dimensions md where md.name = '" + escapeSql(record.dimName) + "' and md.measured_parts_id in " + baseQueryString;
                        queryString += "group by status order by status";
                    }

                    List<RecordSet> cycleStatusCount;
                    using (MeasuredPartsContext queryContext = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                    {
                        cycleStatusCount = queryContext.ExecuteQuery<RecordSet>(queryString).ToList<RecordSet>();

                        logger.LogSQL(queryContext.Log.ToString());
                    }
                    TopStatistic stat = new TopStatistic();
                    stat.cycleStats = new CycleStatistics();

                    //save the feature or dimension name
                    if(mode == StatisticsMode.Feature)
                    {
                        stat.name = record.featureName;
                    }
                    else
                    {
                        stat.name = record.dimName;
                    }                    

                    //calculate the percentage for each status
                    if (numOfMeasuredPart > 0)
                    {
                        // Each value is a fraction, not a percentage: 12 OK rows over 30 parts
                        // gives 0.4. Statuses are matched after upper-casing. Any status outside
                        // the six listed is ignored, leaving that property at its default.
                        foreach (RecordSet cycleStats in cycleStatusCount)
                        {
                            switch (cycleStats.status.ToUpper())
                            {
                                case "FAILEDTOMEASURE":
                                    stat.cycleStats.FailedToMeasure = (Double)cycleStats.recCount / numOfMeasuredPart;
                                    break;
                                case "NEXTCYCLE":
                                    stat.cycleStats.NextCycle = (Double)cycleStats.recCount / numOfMeasuredPart;
                                    break;
                                case "OK":
                                    stat.cycleStats.OK = (Double)cycleStats.recCount / numOfMeasuredPart;
                                    break;
                                case "OUTOFTOLERANCE":
                                    stat.cycleStats.OutOfTolerance = (Double)cycleStats.recCount / numOfMeasuredPart;
                                    break;
                                case "REJECTED":
                                    stat.cycleStats.Rejected = (Double)cycleStats.recCount / numOfMeasuredPart;
                                    break;
                                case "TRENDING":
                                    stat.cycleStats.Trending = (Double)cycleStats.recCount / numOfMeasuredPart;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    // Entries keep the order of recordSets, that is, the ranking order.
                    data.Add(stat);
                }
                logger.LogExit(strEntryLog);
                // numCycle here is the possibly lowered value from the count step.
                return new TopStatisticsHelper() { statistics = data, numCycle = numCycle, topNum = topNum };
            }
            catch (Exception)
            {
                logger.LogExit(strEntryLog);
                throw;
            }
        }
    }
}
