/*
 * Builds the CycleInfo summary of the latest transaction for a string criterion. The constructor
 * stores the criterion in searchCriteria. processRequest asks measuredPartsBusinessLogic for the
 * last transaction, returns null if there is none, and otherwise calls buildCycleInfo.
 * buildCycleInfo copies the serial number and timestamp, then reads the part name, bundle setup
 * name and comment count from the measured-parts tables by the transaction ID.
 */
using System;
using System.Linq;
using System.Reflection;
using DataServerCommon;
using DataServerDataContracts;
using Legacy.CoreView;
using DataServerResources.Properties;
using MeasuredPartsDomain;

namespace Legacy.DataProcessor
{
    class LegacyGetCycleLastProcessor : LegacyDataProcessor
    {
        /// <summary>
        /// parameter defaults to null, which makes processRequest throw the invalid-input error.
        /// </summary>
        public LegacyGetCycleLastProcessor(ServiceOptions options, object parameter = null)
            : base(options)
        {
            string fullMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(fullMethodName);
                // searchCriteria is not declared in this class, so the criterion is kept in the
                // inherited member.
                searchCriteria = parameter;
                logger.LogExit(fullMethodName);
            }
            catch (Exception)
            {
                logger.LogExit(fullMethodName);
                throw;
            }
        }
        public override object processRequest()
        {
            string fullMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogEnter(fullMethodName);
            try
            {
                if (searchCriteria == null)
                {
                    // A null criterion is rejected before any database access.
                    throw new Exception(DataServerResources.Properties.Resources.DataServerInvalidInputParameter);
                }

                // The criterion is cast to string, so any other object type fails with a cast
                // exception and reaches the catch below.
                TransactionInfo transactionInfo = measuredPartsBusinessLogic.getLastTransaction((string)searchCriteria);

                // No transaction for the criterion is reported as null, not as an error.
                if (transactionInfo == null)
                {
                    logger.LogExit(fullMethodName);
                    return null;
                }

                CycleInfo results = buildCycleInfo(transactionInfo);

                logger.LogExit(fullMethodName);
                return results;
            }
            catch (Exception)
            {
                logger.LogExit(fullMethodName);
                throw;
            }
       }

        /// <summary>
        /// Fields whose lookup finds nothing keep their CycleInfo defaults; only NumberComments is
        /// always assigned.
        /// </summary>
        private CycleInfo buildCycleInfo(TransactionInfo transactionInfo)
        {
            string fullMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogEnter(fullMethodName);

            try
            {
                CycleInfo result = new CycleInfo();

                result.SerialNumber = transactionInfo.SerialNumber;
                // The transaction has a single timestamp, so Start and End both take it, converted
                // to local time.
                result.Start = Convert.ToDateTime(transactionInfo.DateTime).ToLocalTime();
                result.End = Convert.ToDateTime(transactionInfo.DateTime).ToLocalTime();

                using (MeasuredPartsContext context = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    // Looks the part up by primary key; SingleOrDefault gives null when the ID is
                    // absent, leaving PartID unset.
                    var partNumberQuery = (from measuredParts in context.MEASURED_PARTS
                                           where (measuredParts.ID == transactionInfo.ID)
                                           select new { measuredParts.NAME }).SingleOrDefault();

                    if (partNumberQuery != null)
                    {
                        result.PartID = partNumberQuery.NAME;
                    }

                    // A part may hold several BundleSetupName attributes; the first one returned
                    // is used, and none leaves SetupName unset.
                    var setupNameQuery = (from measuredPartAttributes in context.MEASURED_PART_ATTRIBUTEs
                                          where (measuredPartAttributes.MEASURED_PARTS_ID == transactionInfo.ID &&
                                               measuredPartAttributes.PART_ATTRIBUTE_NAME == "BundleSetupName")
                                          select new { measuredPartAttributes.VALUE }).FirstOrDefault();

                    if (setupNameQuery != null)
                    {
                        result.SetupName = setupNameQuery.VALUE;
                    }

                    // Counts comment rows for the part in the database, giving 0 when there are
                    // none.
                    var commentCountQuery = (from comments in context.COMMENTs
                                             where (comments.MEASURED_PARTS_ID == transactionInfo.ID)
                                             select new { comments }).Count();

                    result.NumberComments = commentCountQuery;

                    // Logs the SQL the context recorded for the three queries above.
                    logger.LogSQL(context.Log.ToString());
                }

                logger.LogExit(fullMethodName);
                return result;
            }
            catch (Exception)
            {
                logger.LogExit(fullMethodName);
                throw;
            }
        }
    }
}
