using Legacy.CoreView;
using DataServerCommon;
using DataServerResources.Properties;
using System;
using System.Collections.Generic;
using System.Reflection;


namespace Legacy
{
    /// <summary>
    /// This part is top layer, it is own by the data server. It handles request/response. All logic on top for search and for retrieval filter information ares done here
    /// </summary>
    public class DataFilterHelper : LegacyHelper
    {
        #region Constructors Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataFilterHelper"/> class.
        /// </summary>
        public DataFilterHelper(ServiceOptions options)
            : base(options)
        {
            // ReflectedType can be null, so the name is guarded below and falls back to an empty
            // type name.
            Type type = MethodBase.GetCurrentMethod().ReflectedType;

            // Builds the text used as the key for both the enter and the exit log entry. Both
            // entries must be given the same string.
            string logElementEnter = string.Format(LogStrings.DataServerAPIBaseFormat, type != null ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            // Enter and exit are written inside the try, so a failure while logging still reaches
            // the catch below.
            try
            {
                logger.LogEnter(logElementEnter);
                logger.LogExit(logElementEnter);
            }
            catch (Exception)
            {
                // This if has no braces, so it governs the LogExit call below it despite the blank
                // line. Exit is then logged only when a logger exists.
                if (logger != null)

                logger.LogExit(logElementEnter);
                // Rethrows with the original stack, so the caller sees the same exception after
                // the exit entry is written.
                throw;
            }
        }
        #endregion Constructors Destructors
        /// <summary>
        /// Gets the dimension statistics.
        /// </summary>
        /// <param name="resultFileList">The result File Ids.</param>
        /// <param name="status">The status.</param>        
        /// <returns>
        /// The atomic statistics.
        /// </returns>
        public List<DataFilter.DimensionStatistics> getDimensionStatistics(List<int> resultFileList, ref StatusInformation status)
        {
            // Every method in this class uses the same pattern: log enter, log exit, return, and
            // on an exception log exit and rethrow.
            Type type = MethodBase.GetCurrentMethod().ReflectedType;

            string logElementEnter = string.Format(LogStrings.DataServerAPIBaseFormat, type != null ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            // Enter is logged before the try, so an exit entry is written only after an enter
            // entry.
            logger.LogEnter(logElementEnter);
            try
            {
                logger.LogExit(logElementEnter);
                // Returns null rather than an empty list, and status is never written. Callers
                // must check for null.
                return null;
            }
            catch (Exception)
            {
                // Logs exit on the failure path too, so enter and exit stay paired in the log.
                logger.LogExit(logElementEnter);
                throw;
            }
        }

        /// <summary>
        /// Gets the plant data.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns>
        /// The plant collection filled up using a recursive method 
        /// </returns>
        public DataFilter.Plant getPlantData(ref StatusInformation status)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;

            string logElementEnter = string.Format(LogStrings.DataServerAPIBaseFormat, type != null ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logElementEnter);
            try
            {
                logger.LogExit(logElementEnter);
                // No tree is built here. Callers get null, not an empty root Plant.
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(logElementEnter);
                throw;
            }
        }

        /// <summary>
        /// Gets the part statistics.
        /// </summary>
        /// <param name="partCriteria">The part source.</param>
        /// <param name="status">The status.</param>        
        /// <returns>
        /// The part statistics.
        /// </returns>
        public List<DataFilter.PartStatistics> getPartStatistics(DataFilter.PartCriteria partCriteria, ref StatusInformation status)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;

            string logElementEnter = string.Format(LogStrings.DataServerAPIBaseFormat, type != null ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logElementEnter);
            try
            {
                logger.LogExit(logElementEnter);
                // Returns null whatever partCriteria holds, including null.
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(logElementEnter);
                throw;
            }

        }

        /// <summary>
        /// Gets the filters.
        /// </summary>
        /// <param name="plantList">The plant list.</param>
        /// <param name="status">The status.</param>
        /// <returns>Returns the related filters for the selected Plant list</returns>
        public DataFilter.FilterCollection getFilters(List<DataFilter.PlantList> plantList, ref StatusInformation status)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;

            string logElementEnter = string.Format(LogStrings.DataServerAPIBaseFormat, type != null ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logElementEnter);
            try
            {
                logger.LogExit(logElementEnter);
                // plantList is not read. The result is null for any input.
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(logElementEnter);
                throw;
            }
        }
        /// <summary>
        /// Function that retrieves all the CTO/CTN metadata based on a filtered list of result file IDs.
        /// </summary>      
        /// <param name="resultFileList"></param> a list of Result file IDs fiilted using the filter application
        /// <param name="status">The status.</param>
        /// <returns>
        /// The CTO/CTN Metadata.
        /// </returns>
        public List<DataFilter.ExternalFileCollection> getCTOCTNMetadata(List<Int32> resultFileList, ref StatusInformation status)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;

            string logElementEnter = string.Format(LogStrings.DataServerAPIBaseFormat, type != null ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logElementEnter);
            try
            {
                logger.LogExit(logElementEnter);
                // resultFileList is not read, so null and empty lists give the same null result.
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(logElementEnter);
                throw;
            }
        }

        /// <summary>
        /// Gets the C T O data.
        /// </summary>
        /// <param name="resultFileId">The result file id.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public byte[] getCTOData(int resultFileId, ref StatusInformation status, ref CoreView.DataType dataType)
        {
            // dataType is passed by ref but never assigned, so the caller's value comes back
            // unchanged.
            Type type = MethodBase.GetCurrentMethod().ReflectedType;

            string logElementEnter = string.Format(LogStrings.DataServerAPIBaseFormat, type != null ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logElementEnter);
            try
            {
                logger.LogExit(logElementEnter);
                // Returns null bytes, not an empty array. Callers must check before reading a
                // length.
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(logElementEnter);
                throw;
            }
        }

        /// <summary>
        /// Gets the C T N data.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public byte[] getCTNData(string model, ref StatusInformation status)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;

            string logElementEnter = string.Format(LogStrings.DataServerAPIBaseFormat, type != null ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logElementEnter);
            try
            {
                logger.LogExit(logElementEnter);
                // model is not read. The result is null for any model, including null or empty.
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(logElementEnter);
                throw;
            }
        }
    }
}
