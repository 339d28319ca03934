/*
 * Fetches one stored binary attachment for a measured part, selected by the cycle's serial number
 * and start time plus a name passed in as the description. The constructor only records the
 * CycleInfo and the description. processRequest opens a MeasuredPartsContext on the inherited
 * connection, joins parts to their binaries and returns an ExternalData whose status separates a
 * found result (0) from not found (1). A missing match is reported in that status rather than
 * thrown, while query or parse failures are logged and rethrown.
 */
using System;
using System.Linq;
using MeasuredPartsDomain;
using Legacy.CoreView;
using DataServerResources.Properties;
using System.Reflection;
using DataServerCommon;

namespace Legacy.DataProcessor
{
    internal class LegacyGetExternalDataProcessor : LegacyDataProcessor
    {
        private CycleInfo cycleInfo;
        /// <summary>
        /// Compared exactly against the binary's NAME column to choose which attachment is
        /// returned.
        /// </summary>
        private string description;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="options">Data service command line options</param>
        public LegacyGetExternalDataProcessor(ServiceOptions options, CycleInfo cycleInfoObject, string dataDescription)
            : base(options)
        {
            string fullLogString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(fullLogString);
                this.cycleInfo = cycleInfoObject;
                this.description = dataDescription;
                logger.LogExit(fullLogString);
            }
            catch (Exception)
            {
                // Skips LogExit when logger is null, which is also the case in which LogEnter
                // above would have thrown.
                if (logger != null)
                    logger.LogExit(fullLogString);    // Matching LogExit for LogEnter
                throw;
            }
        }

        /// <summary>
        /// Process the IPC request using the database connection.
        /// </summary>
        /// <returns>data object of type ExternalData</returns>
        public override object processRequest()
        {
            string fullLogString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(fullLogString);
                using (MeasuredPartsContext dbContext = new MeasuredPartsContext(this.databaseConnection, this.databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    //Convert to UTC date time
                    DateTime searchDate = cycleInfo.Start.UtcDateTime;

                    // The NAME filter narrows the join to one attachment per part; DATE_TIME must
                    // equal the UTC start time exactly.
                    var results = from measuredParts in dbContext.MEASURED_PARTS
                                  join binaryTable in dbContext.MEASURED_BINARIEs
                                  on measuredParts.ID equals binaryTable.MEASURED_PARTS_ID
                                  where measuredParts.SERIAL_NUMBER == cycleInfo.SerialNumber && measuredParts.DATE_TIME == searchDate
                                        && binaryTable.NAME == description
                                  select new
                                  {
                                      BINARY_IMAGE = binaryTable.BINARY_IMAGE,
                                      BINARY_TYPE = binaryTable.BINARY_TYPE
                                  };

                    // SingleOrDefault gives null when nothing matches and throws if more than one
                    // row matches; that exception reaches the catch below and is rethrown.
                    var externalFile = results.SingleOrDefault();

                    ExternalData dataObject = new ExternalData();
                               
                    if (externalFile != null)
                    {
                        dataObject.status.errorStatus = 0;
                        // The stored BINARY_TYPE text is parsed to a DataType member ignoring
                        // case; text that names no member makes Enum.Parse throw
                        // ArgumentException.
                        dataObject.dataType = (DataType)Enum.Parse(typeof(DataType), externalFile.BINARY_TYPE, true);
                        dataObject.binary = externalFile.BINARY_IMAGE;                        
                        logger.LogExit(fullLogString);
                        return dataObject;
                    }
                    // No matching binary gives status 1 with a detail message; dataType and binary
                    // are not assigned on this path.
                    dataObject.status.errorStatus = 1;
                    dataObject.status.detailedErrorInformation = LogStrings.DataServerUnableToFindResultFileId;
                    logger.LogExit(fullLogString);
                    return dataObject;                    
                }                
            }
            catch (Exception)
            {
                // Logs the exit for any failure, including a parse error from Enum.Parse, before
                // rethrowing with the original stack trace.
                logger.LogExit(fullLogString);
                throw;                
            }
        }        
    }    
}
