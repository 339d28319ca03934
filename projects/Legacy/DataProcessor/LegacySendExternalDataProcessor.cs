/*
 * Stores an external binary against the measured part resolved from a cycle, and skips names that
 * already exist for that part. The constructor captures the bytes, cycle info, description and
 * data type. processRequest resolves the measured parts ID through the helper and maps the data
 * type to a stored type string. It then asks duplicateExternalDataCheck whether the description is
 * already taken, and either inserts a MEASURED_BINARIES row or returns an error status. A
 * duplicate here comes back as a StatusInformation with errorStatus 1 rather than as an exception.
 */
using System;
using System.Linq;
using Legacy.CoreView;
using DataServerCommon;
using MeasuredPartsDomain;
using System.Reflection;
using DataServerResources.Properties;
using System.Globalization;

namespace Legacy.DataProcessor
{
    /// <summary>
    /// Has no access modifier, so it is internal and can only be created from within its own
    /// assembly.
    /// </summary>
    class LegacySendExternalDataProcessor : LegacyDataProcessor
    {
        private byte[] binaryObject;
        /// <summary>
        /// Identifies the cycle whose measured part receives the binary.
        /// </summary>
        private CycleInfo cycleInfo;
        /// <summary>
        /// Becomes the row's NAME and is the key the duplicate check matches on.
        /// </summary>
        private string description;
        /// <summary>
        /// Its enum name becomes BINARY_TYPE, with the two VOD members rewritten.
        /// </summary>
        private Legacy.CoreView.DataType dataType;        


        /// <summary>
        /// Constructor
        /// </summary>
        public LegacySendExternalDataProcessor(DataServerCommon.ServiceOptions options, byte[] binary, CycleInfo cycleInfoObject, string dataDescription, Legacy.CoreView.DataType dataFormat) :
            base(options)
        {
            Type reflectorType = MethodBase.GetCurrentMethod().ReflectedType;
            string ctxMsg = string.Format(LogStrings.DataServerAPIBaseFormat, reflectorType != null ? reflectorType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(ctxMsg);

                binaryObject = binary;
                cycleInfo = cycleInfoObject;
                description = dataDescription;
                dataType = dataFormat;

                logger.LogExit(ctxMsg);
            }
            catch (System.Exception)
            {
                if (logger != null)
                {
                    logger.LogExit(ctxMsg);
                }
                // Exit is logged before rethrowing, so a failed construction still shows an exit
                // in the log.
                throw;

            }
        }

        /// <summary>
        /// processRequest()
        /// </summary>
        public override Object processRequest()
        {
            Type reflectorType = MethodBase.GetCurrentMethod().ReflectedType;
            string ctxMsg = string.Format(LogStrings.DataServerAPIBaseFormat, reflectorType != null ? reflectorType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(ctxMsg);

                using (MeasuredPartsContext measuredPartsContext = new MeasuredPartsContext(databaseConnection,
                                                                                    databaseConfiguration,
                                                                                    new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {
                    // The measured parts ID must be known before the duplicate check, which
                    // filters on it.
                    long measuredPartsId = this.legacyHelper.retrieveMeasuredPartsId(cycleInfo,
                                                                    databaseConfiguration,
                                                                    databaseConnection);

                    // Convert.ToString gives the enum member name, for example "JSON_VOD" for
                    // DataType.JSON_VOD. The two checks below replace that with "JSON-VOD" and
                    // ZIP_VOD with "ZIP-VOD"; other members keep the text Convert.ToString
                    // returns.
                    string binaryTypeStd = Convert.ToString(dataType);
                    if (dataType == Legacy.CoreView.DataType.JSON_VOD)
                    {
                        binaryTypeStd = "JSON-VOD";
                    }
                    if (dataType == Legacy.CoreView.DataType.ZIP_VOD)
                    {
                        binaryTypeStd = "ZIP-VOD";
                    }

                    // The check compares description only, so a binary with the same name but a
                    // different type still counts as a duplicate.
                    Boolean isDuplicateData = this.duplicateExternalDataCheck(measuredPartsId, description);

                    if (!isDuplicateData)
                    {
                        //Send the data to the database.
                        MEASURED_BINARIES measBin = new MEASURED_BINARIES();
                        measBin.BINARY_IMAGE = binaryObject;
                        measBin.NAME = description;
                        measBin.BINARY_TYPE = binaryTypeStd;
                        measBin.MEASURED_PARTS_ID = measuredPartsId;
                        // The new row is added through this context, which stays open for the
                        // whole request.
                        measuredPartsContext.Add(measBin);
                        measuredPartsContext.SaveChanges();


                        // Success returns an empty StatusInformation.
                        return new StatusInformation();
                    }
                    else
                    {
                        // A duplicate is logged and reported in the returned status instead of
                        // being thrown.
                        StatusInformation statusInfo = new StatusInformation();
                        logger.LogError(LogStrings.DataServerExternalDataAlreadyInDb, null);
                        statusInfo.errorStatus = 1;
                        // The error code is the hash code of the message text, formatted with
                        // invariant culture.
                        statusInfo.errorCode = LogStrings.DataServerExternalDataAlreadyInDb.GetHashCode().ToString(CultureInfo.InvariantCulture);
                        statusInfo.detailedErrorInformation = LogStrings.DataServerExternalDataAlreadyInDb;
                        logger.LogExit(ctxMsg);
                        return statusInfo;
                    }
                }
            }
            catch (Exception)
            {
                // Exit is logged before rethrowing, so a failure still closes the log context.
                logger.LogExit(ctxMsg);
                throw;
            }
        }





        private bool duplicateExternalDataCheck(long measuredPartsId, String binaryDescription)
        {
            Type reflectorType = MethodBase.GetCurrentMethod().ReflectedType;
            string ctxMsg = string.Format(LogStrings.DataServerAPIBaseFormat, reflectorType != null ? reflectorType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);


            try
            {

                logger.LogEnter(ctxMsg);

                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection,
                                                                                    databaseConfiguration,
                                                                                    new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {

                    // Filters by part ID and NAME; BINARY_TYPE plays no part in the match.
                    var binQuery = from bin in context.MEASURED_BINARIEs
                                   where bin.MEASURED_PARTS_ID == measuredPartsId
                                         && bin.NAME == binaryDescription
                                   select new { bin };



                    // The query is deferred, so it actually runs inside Any() after this exit is
                    // logged.
                    logger.LogExit(ctxMsg);

                    return binQuery.Any();
                }
            }
            catch (Exception)
            {
                // If the lookup fails, exit is logged here and the exception propagates to
                // processRequest's catch.
                logger.LogExit(ctxMsg);
                throw;
            }
        }
    }
}
