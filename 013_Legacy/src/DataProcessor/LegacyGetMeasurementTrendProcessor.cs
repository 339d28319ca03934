using System;
using System.Linq;
using DataServerCommon;
using DataServerResources.Properties;
using Legacy.CoreView;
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
            /// Property names must match the column aliases of the trend query, since results map
            /// to this type by name.
            /// </summary>
            public string partName { get; set; }

            public string projectName { get; set; }

            public string bundleSetupName { get; set; }

            public string serialNumber { get; set; }

            public string splitNumber { get; set; }

            /// <summary>
            /// Limits may be null when a level is not defined for the feature or dimension.
            /// </summary>
            public System.DateTime processTime { get; set; }

            public int nbrOfComments { get; set; }

            public decimal? deviation { get; set; }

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
            string messageHeader = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(messageHeader);
                trendRequest = trendReq;
                cell = cellForTrend;
                // Stored as given, with no bound check against the cycles that actually exist.
                numCycle = numberOfCycles;
                // A null part name or bundle setup means that filter is not applied.
                partName = partNameForTrend;
                bundleSetup = bundleSetupForTrend;
                logger.LogExit(messageHeader);
            }
            catch (Exception er)
            {
                // Guards against a null logger because the exception may have come from the base
                // constructor's setup.
                if (logger != null)
                    logger.LogExit(messageHeader);
                throw;
            }
        }
        #endregion
       

    }
}
