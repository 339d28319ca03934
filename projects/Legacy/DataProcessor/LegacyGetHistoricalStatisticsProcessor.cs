using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Telerik.OpenAccess.Data.Common;
using DataServerCommon;
using DataServerResources.Properties;
using MeasuredPartsDomain;
using Legacy.CoreView;
using System.Reflection;
using System.Globalization;
using LogStrings = DataServerResources.Properties.LogStrings;

namespace Legacy.DataProcessor
{
    /// <summary>
    /// All things that are needed to serve it up as a web service call.
    /// This class is for the Legacy.GetHistoricalStatistics call.
    /// </summary>
    public class LegacyGetHistoricalStatisticsProcessor : LegacyDataProcessor
    {
        #region CONSTRAINTS

        /// <summary>
        /// The class for return objects from the measured statistics call.
        /// </summary>
        private class HistoricalStatisticsRecordSet
        {
            /// <summary>
            /// Property names must match the column aliases in the SQL text, since ExecuteQuery
            /// maps result columns to this type by name.
            /// </summary>
            public int recCount { get; set; }

            public string dimName { get; set; }

            public string featureName { get; set; }

            /// <summary>
            /// Filled with a single space by the total count query and with the stored status text
            /// by the grouped queries.
            /// </summary>
            public string status { get; set; }
        }

        #endregion


        #region private fields

        /// <summary>
        /// The users station cell names.
        /// </summary>
        private string cell;

        /// <summary>
        /// The feature dimension mode from the client such as dimension and magnitude.
        /// </summary>
        private HistoricalStatisticsMode mode;

        /// <summary>
        /// Number of cycles from the client.
        /// </summary>
        private int numCycles;

        /// <summary>
        /// Part name supplied by the user, could be null.
        /// </summary>
        private string partName;

        /// <summary>
        /// Bundle setup supplied by the user, could be null.
        /// </summary>
        private string bundleSetup;
        #endregion

        #region Constructor
        /// <summary>
        /// override the base constuctor.  Temporarily store this to later process the user code for commands.
        /// </summary>
        /// <param name="options">service options</param>
        /// <param name="cellForStatistics">the station cell names.</param>
        /// <param name="cycleFeatureDimensionMode"> The type of historical statistics mode.</param>
        /// <param name="numberOfCycles">Number of cycles to grab.</param>
        /// <param name="partNameForStatistics">The part name when in the context of all parts.</param>
        /// <param name="bundleSetupForStatistics">The bundle setup when in the context of all bundle setups.</param>
        public LegacyGetHistoricalStatisticsProcessor(ServiceOptions options, string cellForStatistics, HistoricalStatisticsMode cycleFeatureDimensionMode, int numberOfCycles, string partNameForStatistics, string bundleSetupForStatistics): base(options)
        {
            string messageHeader = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(messageHeader);
                cell = cellForStatistics;
                mode = cycleFeatureDimensionMode;
                numCycles = numberOfCycles;
                partName = partNameForStatistics;
                bundleSetup = bundleSetupForStatistics;
                logger.LogExit(messageHeader);
            }
            catch (Exception er)
            {
                if (logger != null)
                    logger.LogExit(messageHeader);
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Builds the query parameters for cell, part name and bundle setup, in the order they appear in the queries.
        /// </summary>
        /// <param name="prefix">The database specific parameter prefix.</param>
        /// <returns>The query parameters.</returns>
        private DbParameter[] createQueryParameters(string prefix)
        {
            // The cell parameter is always sent, as an empty string when no cell is given; the
            // others are added only when their filters appear in the SQL text.
            var parameters = new List<DbParameter> { new OAParameter { ParameterName = prefix + "cell", Value = cell ?? string.Empty } };
            if (partName != null)
                parameters.Add(new OAParameter { ParameterName = prefix + "partName", Value = partName });
            if (bundleSetup != null)
                parameters.Add(new OAParameter { ParameterName = prefix + "bundleSetup", Value = bundleSetup });
            return parameters.ToArray();
        }

        #region IDataProcessor Members

        public override object processRequest()
        {
            string messageHeader = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(messageHeader);

                // I use this many times, so create a context.
                using (MeasuredPartsContext context = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    CycleStatistics cycleStats = new CycleStatistics();

                    // Get the number of cycles in the context of service options and the input criteria
                    // Define count here for our math
                    int count = 0;

                    // Oracle binds parameters with a colon prefix and SQL Server with an at sign;
                    // the prefix must match in both the SQL text and the parameter names.
                    string paramPrefix = databaseConnection == "Oracle" ? ":" : "@";

                    // Build the initial count record set with required parameters.
                    string statSetQuery = "select count(*) as recCount, ' ' as status from measured_parts mp left outer join MEASURED_PART_ATTRIBUTES mpaBundleSetupName " +
                                              "on mpaBundleSetupName.MEASURED_PARTS_ID = mp.ID and mpaBundleSetupName.PART_ATTRIBUTE_NAME = 'BundleSetupName' " + "where location = " + paramPrefix + "cell ";

                    // Tack on optional parameters partname bundle setup name.
                    if (partName != null)
                    {
                        statSetQuery += "and name = " + paramPrefix + "partName ";
                    }

                    if (bundleSetup != null)
                    {
                        statSetQuery += "and mpaBundleSetupName.VALUE = " + paramPrefix + "bundleSetup ";
                    }

                    logger.LogInfo(statSetQuery);
                    // An aggregate count always returns exactly one row, so this list is never
                    // empty in practice; the emptiness check below only guards against that.
                    var countSetRecs = context.ExecuteQuery<HistoricalStatisticsRecordSet>(statSetQuery, createQueryParameters(paramPrefix)).ToList();

                    logger.LogSQL(context.Log.ToString());

                    // Check the list to make sure it has data, else tell the client.
                    if (!countSetRecs.Any())
                        throw new Exception(DataServerResources.Properties.Resources.HistoricalStatisticsNoDataFound);

                    // Save the result.
                    int totalCount = countSetRecs[0].recCount;

                    // Make sure the end set is not greater than the total count.
                    if (numCycles > totalCount)
                    {
                        numCycles = totalCount;
                    }

                    // Build the context specific filter for all cycles
                    string recordsetContext;

                    // Oracle has slightly different syntax for top records. It has to come out of the sub-select.
                    if (databaseConnection == "Oracle")
                    {
                        // Check for part name and bundle setup for optional parameters
                        if (bundleSetup == null)
                        {
                            // Oracle has no TOP, so the newest rows are ordered in an inner select
                            // and limited with ROWNUM outside it; applying ROWNUM before ORDER BY
                            // would pick arbitrary rows.
                            recordsetContext = "(select * from (select mp.id from measured_parts mp " +
                                                      "where location = " + paramPrefix + "cell ";
                            // Check for part name
                            if (partName != null)
                            {
                                recordsetContext += "and mp.name = " + paramPrefix + "partName ";
                            }

                            // numCycles is written into the SQL text with invariant culture so no
                            // locale-specific digit grouping reaches the query.
                            recordsetContext += "order by mp.date_time desc) where rownum <= " +
                                              numCycles.ToString(CultureInfo.InvariantCulture) + ") ";
                        }
                        else // Build the query by using the attributes table
                        {
                            // The attribute name is inserted as a literal from resources, not as a
                            // parameter; the Oracle and SQL Server branches read it from different
                            // resource entries.
                            recordsetContext = "(select * from (select mp.id from measured_parts mp, measured_part_attributes mpa " +
                                         "where location = " + paramPrefix + "cell and measured_parts_id = mp.id and part_attribute_name = '" + LogStrings.GetHistoricalStatisticsBundleSetupName+ "' ";
                            // Check for part name
                            if (partName != null)
                            {
                                recordsetContext += "and mp.name = " + paramPrefix + "partName ";
                            }

                            recordsetContext += "and value = " + paramPrefix + "bundleSetup order by mp.date_time desc) where rownum <= " +
                                                numCycles.ToString(CultureInfo.InvariantCulture) +") ";
                        }
                    }
                    else
                    {
                        // SQL Server top syntax. Easier here.
                        // Again check for part and bundle setup
                        if (bundleSetup == null)
                        {
                            recordsetContext = "(select top " + numCycles.ToString(CultureInfo.InvariantCulture) + " mp.id from measured_parts mp " +
                                                      "where location = " + paramPrefix + "cell ";
                        }
                        else // Build the query by using the attributes table
                        {
                            // With a bundle setup, the attributes table is joined in the WHERE
                            // clause and filtered on the attribute's name and value.
                            recordsetContext = "(select top " + numCycles.ToString(CultureInfo.InvariantCulture) + " mp.id from measured_parts mp, measured_part_attributes mpa " +
                                                 "where location = " + paramPrefix + "cell and measured_parts_id = mp.id and part_attribute_name = '"+ LogStrings.GetTopStatisticsBundleSetupName+"' " + "and value = " + paramPrefix + "bundleSetup ";
                        }

                        // Check for part name
                        if (partName != null)
                        {
                            recordsetContext += "and mp.name = " + paramPrefix + "partName ";
                        }

                        recordsetContext += "order by mp.date_time desc) ";
                    }

                    // Now we do the sub count.
                    switch (mode.ToString())
                    {
                        case "Cycle":
                            statSetQuery = "select Count(*) as recCount, status from measured_parts where id in " + recordsetContext + "group by status order by status asc";
                            break;
                        case "Feature":
                            statSetQuery = "select Count(*) as recCount, status from measured_features features where features.measured_parts_id in " + recordsetContext + "group by status order by status asc";
                            break;
                        case "Dimension":
                            statSetQuery = "select Count(*) as recCount, dimensions.status from measured_dimensions dimensions where dimensions.measured_parts_id in " + recordsetContext + "group by status order by status asc";
                            break;
                        default:
                            break;
                    }

                    logger.LogInfo(statSetQuery);
                    // The same parameter set is reused, which works only because the grouped query
                    // refers to exactly the same optional filters as the count query.
                    var items = context.ExecuteQuery<HistoricalStatisticsRecordSet>(statSetQuery, createQueryParameters(paramPrefix)).ToList();

                    logger.LogSQL(context.Log.ToString());

                    // The shares are taken against the total rows returned, not against numCycles,
                    // because in Feature and Dimension modes each cycle contributes many rows.
                    foreach (var item in items)
                    {
                        count += item.recCount;
                    }
                    if (count > 0)
                    {
                        foreach (var item in items)
                        {
                            if (item.status != null)
                            {
                                // Matching ignores case, and statuses that are not listed are
                                // counted in the total but get no share of their own. For example,
                                // with OK=8 and REJECTED=2, OK is 0.8 and Rejected is 0.2.
                                switch (item.status.ToString(CultureInfo.InvariantCulture).ToUpper())
                                {
                                    case "FAILEDTOMEASURE":
                                        // The division is done as double, since integer division
                                        // would round every share below one down to zero.
                                        cycleStats.FailedToMeasure = item.recCount / (double)count;
                                        break;
                                    case "NEXTCYCLE":
                                        cycleStats.NextCycle = item.recCount / (double)count;
                                        break;
                                    case "OK":
                                        cycleStats.OK = item.recCount / (double)count;
                                        break;
                                    case "OUTOFTOLERANCE":
                                        cycleStats.OutOfTolerance = item.recCount / (double)count;
                                        break;
                                    case "REJECTED":
                                        cycleStats.Rejected = item.recCount / (double)count;
                                        break;
                                    case "TRENDING":
                                        cycleStats.Trending = item.recCount / (double)count;
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no rows, every share is set to zero explicitly instead of being
                        // left unset.
                        cycleStats.OK = 0;
                        cycleStats.OutOfTolerance = 0;
                        cycleStats.Rejected = 0;
                        cycleStats.Trending = 0;
                        cycleStats.FailedToMeasure = 0;
                        cycleStats.NextCycle = 0;
                    }

                    // Pass back all the gathered data to the client.
                    var helper = new HistoricalStatisticsHelper
                    {
                        cycleStatistics = cycleStats,
                        numCycle = numCycles,
                        status = new StatusInformation()
                    };

                    return helper;
                }
            }
            catch(Exception er)
            {
                logger.LogExit(messageHeader);
                throw;
            }
        }
        #endregion
    }
}
