/*
 * Adds a text comment to one measured cycle. The constructor only stores the cycle identity and
 * the comment text. processRequest later validates the cycle, resolves it to a measured-part id
 * and inserts one COMMENTS row. processRequest reads the stored fields, so the constructor must
 * run first. On success it returns null; any failure is rethrown after the exit is logged.
 */
using System;
using DataServerDomain;
using MeasuredPartsDomain;
using Legacy.CoreView;


namespace Legacy.DataProcessor
{
    public class LegacyAddCommentProcessor : LegacyDataProcessor
    {

        /// <summary>
        /// Cycle whose measured part receives the comment; processRequest passes it to
        /// legacyHelper.isCycleInfoValid before any database work.
        /// </summary>
        private CycleInfo cycleInfo;
        private String comment;

        ///<summary>
        /// Constructor for DataProcessor that used to add cycle comments. Sets up the data required for processing request.
        ///</summary>
        public LegacyAddCommentProcessor(DataServerCommon.ServiceOptions options, CycleInfo cycleInfoData, String commentStr) : base(options)
        {
            // The entry and exit log text combines the declaring type's full name (empty if
            // unavailable) and the current method name through a shared format string.
            Type reflectedType = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType;
            String strEntryLog = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, reflectedType != null ? reflectedType.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(strEntryLog);
                cycleInfo = cycleInfoData;
                comment = commentStr;

                logger.LogExit(strEntryLog);
            }
            catch (Exception)
            {
                // Checking logger for null keeps a null logger from raising a second exception in
                // place of the original one.
                if (logger != null) { logger.LogExit(strEntryLog); }
                throw;
            }
        }

        ///<summary>
        /// Private helper function that parses out the request, and does all the processing. Adds comment for given cycle.
        ///</summary>
        ///<returns>null if comment was added succesfully</returns>
        public override Object processRequest()
        {
            Type reflectedType = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType;
            String strEntryLog = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, reflectedType != null ? reflectedType.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(strEntryLog);
                // An invalid cycle stops the request before any context is opened, with the
                // resource message as the exception text.
                if (!legacyHelper.isCycleInfoValid(cycleInfo))
                {
                    logger.LogExit(strEntryLog);
                    throw new Exception(DataServerResources.Properties.Resources.DataServerInvalidCycleInfoObject);
                }
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    // The helper looks up the id with the same connection settings but not through
                    // ctx; ctx is used only to insert the new row.
                    long measuredPartId = legacyHelper.retrieveMeasuredPartsId(cycleInfo, databaseConfiguration, databaseConnection);
                    COMMENTS comments = new COMMENTS();
                    comments.MEASURED_PARTS_ID = measuredPartId;
                    comments.COMMENT_TEXT = comment;
                    // The time is stored in UTC, and the row is tagged with the literal type
                    // "Cycle".
                    comments.COMMENT_TIME = DateTime.UtcNow;
                    comments.COMMENT_TYPE = "Cycle";
                    ctx.Add(comments);
                    ctx.SaveChanges();
                }

                logger.LogExit(strEntryLog);

                // Null signals success; failures reach the caller only as exceptions.
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(strEntryLog);
                throw;
            }
        }
    }
}
