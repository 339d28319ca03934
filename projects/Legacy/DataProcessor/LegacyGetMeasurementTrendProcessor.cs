/*
 * Builds a measurement trend for one feature dimension over a cell's most recent cycles. The
 * constructor stores the cell, the trend request, the cycle count and the optional part and
 * bundle-setup filters. processRequest assembles one parameterized SQL statement whose paging
 * differs between Oracle and other databases. Optional filters are added to the SQL and to the
 * parameter list together. The statement runs once into MeasurementTrendRecordSet rows, which are
 * reversed to oldest first. Each row is mapped to a MeasurementData point inside a single
 * TrendData, returned in a MeasurementTrendHelper.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DataServerCommon;
using DataServerResources.Properties;
using Legacy.CoreView;
using MeasuredPartsDomain;
using Telerik.OpenAccess.Data.Common;
using System.Reflection;
using LogStrings = DataServerResources.Properties.LogStrings;

namespace Legacy.DataProcessor
{
    /// <summary>
    /// All things that are needed to serve it up as a web service call.
    /// This class is for the Legacy.GetMeasurementTrend call.
    /// </summary>
    public class LegacyGetMeasurementTrendProcessor : LegacyDataProcessor
    {

        #region Members

        /// <summary>
        /// The class for return objects from the GetMeasurementTrend call.
        /// </summary>
        private class MeasurementTrendRecordSet
        {
            /// <summary>
            /// Filled from the query column aliased partName (mp.NAME); each property here pairs
            /// with an alias of the same name in the SELECT list.
            /// </summary>
            public string partName { get; set; }

            public string projectName { get; set; }

            /// <summary>
            /// Comes from a left outer join, so it is null for cycles without a BundleSetupName
            /// attribute.
            /// </summary>
            public string bundleSetupName { get; set; }

            public string serialNumber { get; set; }

            /// <summary>
            /// Kept as a string because it is an attribute value; processRequest converts it with
            /// Convert.ToInt32, which yields 0 for null and throws FormatException for non-numeric
            /// text.
            /// </summary>
            public string splitNumber { get; set; }

            /// <summary>
            /// Read from mp.DATE_TIME and used for both Start and End of the cycle, because the
            /// query has no separate end time.
            /// </summary>
            public System.DateTime processTime { get; set; }

            /// <summary>
            /// Comes from a correlated count over COMMENTS for the same measured part, so it is 0
            /// rather than null when there are none.
            /// </summary>
            public int nbrOfComments { get; set; }

            /// <summary>
            /// Nullable because the database column may be null, and null points are skipped by the
            /// Max and Min calls in processRequest.
            /// </summary>
            public decimal? deviation { get; set; }

            /// <summary>
            /// This and the other limit fields are nullable because the theoretical dimension and
            /// its Trending or Rejected limit rows come from left outer joins that may not match.
            /// </summary>
            public decimal? upperTrending { get; set; }

            public decimal? lowerTrending { get; set; }

            public decimal? upperTolerance { get; set; }

            public decimal? lowerTolerance { get; set; }

            public decimal? upperRejected { get; set; }

            public decimal? lowerRejected { get; set; }
        }

        /// <summary>
        /// The users station cell names.
        /// </summary>
        private string cell;

        /// <summary>
        /// The trend request that contains the feature/dimension name.
        /// </summary>
        private TrendRequest trendRequest;

        /// <summary>
        /// Number of cycles from the client.
        /// </summary>
        private int numCycle;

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
        /// Instantiates this class so we can build of this base.
        /// </summary>
        /// <param name="options">Service options.</param>
        /// <param name="trendReq">The trend request that contains the feature/dimension name.</param>
        /// <param name="cellForTrend">Kiosk name.</param>
        /// <param name="numberOfCycles">Number of cycles to grab.</param>
        /// <param name="partNameForTrend">Part name could be null.</param>
        /// <param name="bundleSetupForTrend">Bundle setup name could be null.</param>
        public LegacyGetMeasurementTrendProcessor(ServiceOptions options, TrendRequest trendReq, string cellForTrend, int numberOfCycles, string partNameForTrend, string bundleSetupForTrend)
            : base(options)
        {
            // Builds the "type.method" header used for the enter and exit log lines.
            string messageHeader = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(messageHeader);
                trendRequest = trendReq;
                cell = cellForTrend;
                numCycle = numberOfCycles;
                partName = partNameForTrend;
                bundleSetup = bundleSetupForTrend;
                logger.LogExit(messageHeader);
            }
            catch (Exception er)
            {
                // The null check allows the catch to run even if the base constructor left no
                // logger.
                if (logger != null)
                    logger.LogExit(messageHeader);
                throw;
            }
        }
        #endregion

        #region IDataProcessor Members

        /// <summary>
        /// Runs one query, maps the rows and returns the helper; the exit line is logged on success
        /// and again in the catch before rethrowing.
        /// </summary>
        public override object processRequest()
        {
            string messageHeader = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(messageHeader);
                // Oracle binds named parameters with ":" and the other supported database with
                // "@"; the same prefix must be used in the SQL text and in the parameter names.
                string paramPrefix = databaseConnection == "Oracle" ? ":" : "@";
                // Null cell, feature and dimension names are bound as empty strings, so they
                // filter on empty text rather than on NULL. The cycle count is bound as a
                // parameter, not concatenated into the SQL.
                var parameters = new List<DbParameter>
                {
                    new OAParameter { ParameterName = paramPrefix + "cell", Value = cell ?? string.Empty },
                    new OAParameter { ParameterName = paramPrefix + "featureName", Value = trendRequest.featureName ?? string.Empty },
                    new OAParameter { ParameterName = paramPrefix + "dimensionName", Value = trendRequest.dimensionName ?? string.Empty },
                    new OAParameter { ParameterName = paramPrefix + "numCycle", Value = numCycle }
                };

                // One row per cycle of the cell holding the requested dimension of the requested
                // feature, newest first, with the limits of its theoretical dimension.
                string query = "select " + (databaseConnection == "Oracle" ? "" : "top (" + paramPrefix + "numCycle) ") +
                               "mp.NAME partName, project.VALUE projectName, bundle.VALUE bundleSetupName, mp.SERIAL_NUMBER serialNumber, split.VALUE splitNumber, mp.DATE_TIME processTime, " +
                               "(select count(*) from COMMENTS c where c.MEASURED_PARTS_ID = mp.ID) nbrOfComments, md.DEVIATION deviation, " +
                               "trending.UPPER_DELTA upperTrending, trending.LOWER_DELTA lowerTrending, td.UPPER_TOLERANCE upperTolerance, td.LOWER_TOLERANCE lowerTolerance, " +
                               "rejected.UPPER_DELTA upperRejected, rejected.LOWER_DELTA lowerRejected from MEASURED_PARTS mp " +
                               "join MEASURED_FEATURES mf on mf.MEASURED_PARTS_ID = mp.ID and mf.NAME = " + paramPrefix + "featureName " +
                               "join MEASURED_FEATURE_DIMENSIONS mfd on mfd.MEASURED_FEATURES_ID = mf.ID " +
                               "join MEASURED_DIMENSIONS md on md.ID = mfd.MEASURED_DIMENSIONS_ID and md.NAME = " + paramPrefix + "dimensionName " +
                               "left outer join THEORETICAL_DIMENSIONS td on td.ID = md.THEORETICAL_DIMENSIONS_ID " +
                               "left outer join THEORETICAL_LIMITS trending on trending.THEORETICAL_DIMENSIONS_ID = td.ID and trending.LIMIT_TYPE = 'Trending' " +
                               "left outer join THEORETICAL_LIMITS rejected on rejected.THEORETICAL_DIMENSIONS_ID = td.ID and rejected.LIMIT_TYPE = 'Rejected' " +
                               "left outer join MEASURED_PART_ATTRIBUTES project on project.MEASURED_PARTS_ID = mp.ID and project.PART_ATTRIBUTE_NAME = 'ProjectName' " +
                               "left outer join MEASURED_PART_ATTRIBUTES bundle on bundle.MEASURED_PARTS_ID = mp.ID and bundle.PART_ATTRIBUTE_NAME = 'BundleSetupName' " +
                               "left outer join MEASURED_PART_ATTRIBUTES split on split.MEASURED_PARTS_ID = mp.ID and split.PART_ATTRIBUTE_NAME = 'SplitNumber' " +
                               "where mp.LOCATION = " + paramPrefix + "cell ";
                // The part name filter and its parameter are added together, so the SQL never
                // refers to a parameter that was not bound.
                if (partName != null)
                {
                    query += "and mp.NAME = " + paramPrefix + "partName ";
                    parameters.Add(new OAParameter { ParameterName = paramPrefix + "partName", Value = partName });
                }
                // Filtering on bundle.VALUE makes the bundle left join act as an inner join, so
                // cycles without a BundleSetupName are dropped when a bundle setup is given.
                if (bundleSetup != null)
                {
                    query += "and bundle.VALUE = " + paramPrefix + "bundleSetup ";
                    parameters.Add(new OAParameter { ParameterName = paramPrefix + "bundleSetup", Value = bundleSetup });
                }
                // Newest first, so that both TOP and rownum keep the most recent cycles rather
                // than the oldest ones.
                query += "order by mp.DATE_TIME desc";
                // Oracle has no TOP, so the ordered query is wrapped and rownum is applied outside
                // it. For example, with numCycle 5 the inner query sorts all matches newest first
                // and the outer query keeps the first 5.
                if (databaseConnection == "Oracle")
                {
                    query = "select * from (" + query + ") where rownum <= " + paramPrefix + "numCycle";
                }

                logger.LogInfo(query);
                List<MeasurementTrendRecordSet> records;
                // ToList materializes the rows inside the using block, so the list stays usable
                // after the context is disposed.
                using (MeasuredPartsContext context = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    records = context.ExecuteQuery<MeasurementTrendRecordSet>(query, parameters.ToArray()).ToList();
                    logger.LogSQL(context.Log.ToString());
                }

                // The points go out oldest first; deviations are plotted against a nominal of 0.
                records.Reverse();
                // Max and Min over the nullable deviations ignore null values and return null when
                // there are no records or all deviations are null.
                var trend = new TrendData
                {
                    featureInfo = new FeatureInfo { featureName = trendRequest.featureName, dimensionName = trendRequest.dimensionName },
                    listMeasurementData = records.Select(r => new MeasurementData
                    {
                        cycleInfo = new CycleInfo { SerialNumber = r.serialNumber, PartID = r.partName, SetupName = r.bundleSetupName, CycleNumber = Convert.ToInt32(r.splitNumber), Start = r.processTime, End = r.processTime, NumberComments = r.nbrOfComments },
                        setupbundle = new SetupBundle { projectName = r.projectName, partName = r.partName, bundleSetupName = r.bundleSetupName },
                        nominal = 0, actual = r.deviation,
                        upperTrending = r.upperTrending, lowerTrending = r.lowerTrending,
                        upperTolerance = r.upperTolerance, lowerTolerance = r.lowerTolerance,
                        upperRejected = r.upperRejected, lowerRejected = r.lowerRejected
                    }).ToList(),
                    maxValue = records.Max(r => r.deviation),
                    minValue = records.Min(r => r.deviation)
                };

                // Reports the number of rows actually returned, which can be less than the
                // requested count when the cell has fewer matching cycles.
                var helper = new MeasurementTrendHelper { status = new StatusInformation(), numCycle = records.Count };
                helper.trendData.Add(trend);
                logger.LogExit(messageHeader);
                return helper;
            }
            catch (Exception)
            {
                // Logs exit so that every entry line is paired even on failure, and the original
                // exception is rethrown unchanged.
                logger.LogExit(messageHeader);
                throw;
            }
        }

        #endregion
    }
}
