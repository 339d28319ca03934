/*
 * Looks up the operator comments recorded for one measured part, which is identified by a cycle's
 * serial number and start time, and returns them as a list of Comment objects. The constructor
 * only stores the CycleInfo. All the work happens in processRequest: it checks the CycleInfo
 * through the inherited helper, opens a MeasuredPartsContext on the inherited connection and
 * configuration, joins parts to their comments and copies each row into a Comment. Both methods
 * call LogEnter on entry and LogExit before they return or rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Legacy.CoreView;
using MeasuredPartsDomain;
using DataServerResources.Properties;
using System.Reflection;
using DataServerCommon;

namespace Legacy.DataProcessor
{
    public class LegacyGetCommentsProcessor : LegacyDataProcessor
    {        
        /// <summary>
        /// Identifies the part whose comments are fetched; the constructor sets it and
        /// processRequest reads it.
        /// </summary>
        private CycleInfo cycleInfo;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="options">Data service command line options</param>
        public LegacyGetCommentsProcessor(ServiceOptions options, CycleInfo cycleInfoData)
            : base(options)
        {
            // Builds the label used by both log calls from the declaring type's full name (empty
            // if reflection gives no type) and the method name.
            string fullLogString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter (fullLogString);
                this.cycleInfo = cycleInfoData;
                logger.LogExit(fullLogString);
            }
            catch (Exception)
            {
                // Skips LogExit when logger is null, which is also the case in which the LogEnter
                // call above would have thrown.
                if (logger != null)
                    logger.LogExit(fullLogString);    // Matching LogExit for LogEnter
                throw;
            }
        }

        /// <summary>
        /// Return all operator comments.
        /// </summary>
        /// <returns>list of Comment objects, or null if there are none</returns>
        public override object processRequest()
        {
            string fullLogString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(fullLogString);

                List<Comment> dataObject = new List<Comment>();

                // Validate cycle info
                if (!this.legacyHelper.isCycleInfoValid(cycleInfo))
                {
                    // Invalid cycle info is treated as an error rather than an empty result, and
                    // the exception text comes from the resource strings.
                    logger.LogExit(fullLogString);
                    throw new Exception(Resources.DataServerInvalidCycleInfoObject);
                }
                using (MeasuredPartsContext dbContext = new MeasuredPartsContext(this.databaseConnection, this.databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    //Convert to UTC date time
                    DateTime searchDate = cycleInfo.Start.UtcDateTime;

                    // This is an inner join, so parts with no comments produce no rows; DATE_TIME
                    // must equal the UTC start time exactly for a part to match.
                    var commentsQ = from measuredParts in dbContext.MEASURED_PARTS
                                    join partComments in dbContext.COMMENTs
                                    on measuredParts.ID equals partComments.MEASURED_PARTS_ID
                                    where measuredParts.SERIAL_NUMBER == cycleInfo.SerialNumber && measuredParts.DATE_TIME == searchDate
                                    select new
                                    {
                                        commentText = partComments.COMMENT_TEXT,
                                        commentTime = partComments.COMMENT_TIME
                                    };

                    // An empty match returns null instead of an empty list, so callers must test
                    // for null; Any() and the foreach below each run the query against the
                    // database.
                    if (!commentsQ.Any())
                    {
                        logger.LogExit(fullLogString);
                        return null;
                    }
                    foreach (var comment in commentsQ)
                    {
                        // Each anonymous row becomes a new Comment carrying its text and time.
                        Comment dataObjectComments = new Comment();
                        dataObjectComments.comment = comment.commentText;
                        dataObjectComments.commentTime = comment.commentTime;
                        dataObject.Add(dataObjectComments);
                    }
                }
                logger.LogExit(fullLogString);
                return dataObject;                
            }
            catch (Exception)
            {
                // Logs the exit for any failure, then rethrows with throw; so the original stack
                // trace is kept.
                logger.LogExit(fullLogString);
                throw;
            }
        }
    }
}
