using Legacy.CoreView;
using DataServerCommon;
using DataServerResources.Properties;
using System.Collections.Generic;
using System;

namespace Legacy.DataFilter
{
    /// <summary>
    /// This part is top layer, it is own by the data server. It handles request/response. All logic on top for search and for retrieval filter information ares done here
    /// </summary>
    public class DataFilterHelper
    {
        #region Constructors Destructors

        /// <summary>
        /// Set once, in the constructor. If creating it throws, the field stays null and the catch
        /// below skips the exit log.
        /// </summary>
        protected readonly DataServerLogger logger;
        /// <summary>
        /// Initializes a new instance of the <see cref="DataFilterHelper"/> class.
        /// </summary>
        public DataFilterHelper()
        {
            Type type = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType;
            string logElementEnter = string.Format(LogStrings.DataServerAPIBaseFormat, type != null ? type.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            try
            {
                // The logger is created before LogEnter, because the enter entry needs it.
                logger = new DataServerLogger();
                logger.LogEnter(logElementEnter);
                // This flag decides which error status the catch reports. Only false is ever
                // assigned here.
                noDataFound = false;
                
                logger.LogExit(logElementEnter);
            }
            catch (Exception)
            {
                if (logger != null)
                    logger.LogExit(logElementEnter);
                throw;
            }
        }
        #endregion Constructors Destructors

        #region Private Fields

        // Member Variable flag.
        bool noDataFound;

        #endregion Private Fields

        #region Methods
        
        /// <summary>
        /// Gets the dimension statistics.
        /// </summary>
        /// <param name="resultFileIds">The result File Ids.</param>
        /// <param name="status">The status.</param>        
        /// <returns>
        /// The atomic statistics.
        /// </returns>
        public List<DimensionStatistics> getDimensionStatistics(List<int> resultFileIds, ref StatusInformation status)
        {
            // Returns a new empty list, never null, on success. resultFileIds is not read.
            try
            {
                List<DimensionStatistics> result = new List<DimensionStatistics>();
                return result;
           }

            catch (Exception ex)
            {
                // With noDataFound true, the failure is reported as an empty filter result and is
                // not logged as an error.
                if (noDataFound)
                    status.errorStatus = (int)DataServerDataContracts.ErrorStatus.NoCyclesFoundInFilter;
                else
                {
                    status.errorStatus = (int)DataServerDataContracts.ErrorStatus.ErrorInDataServer;
                    // Only unexpected failures reach the error log.
                    logger.LogError("Error in the DataLayer ", ex);
                }

                // The error code is the exception object's hash code. It tells instances apart but
                // has no fixed meaning across calls or runs.
                status.errorCode = ex.GetHashCode().ToString();
                status.detailedErrorInformation = ex.Message;

                // On failure, callers get null together with the filled status. Status must not be
                // null, or this block throws again.
                return null;
            }
        }
        
        #endregion Methods
    }
}
