/*
 * Finds the measured part recorded just before or just after a given cycle at the same cell, and
 * returns it as a CycleInfo. The constructor reads the direction and the reference cycle from a
 * PriorPostHelper. processRequest opens one MeasuredPartsContext and runs two steps on it in
 * order. getCellFromCycleInfo first finds the reference cycle's LOCATION from its serial number
 * and start time. buildCycleInfo then takes the nearest part at that location on the requested
 * side of the reference cycle's End, and adds its setup name and comment count.
 */
using System;
using System.Linq;
using System.Reflection;
using DataServerDataContracts;
using MeasuredPartsDomain;
using DataServerResources.Properties;
using Legacy.CoreView.ResultFile;

namespace Legacy.DataProcessor
{
    internal class LegacyCycleAdjacentProcessor : LegacyDataProcessor
    {
        #region properties
        /// <summary>
        /// True looks backwards from the reference cycle's End; false looks forwards.
        /// </summary>
        public bool isPrior { get; set; }
        /// <summary>
        /// Must be set before processRequest. Its SerialNumber and Start locate the cell, and its
        /// End is the time the adjacent part is measured from.
        /// </summary>
        public CoreView.CycleInfo inputCycle { get; set; }
        #endregion

        #region constructors
        public LegacyCycleAdjacentProcessor(DataServerCommon.ServiceOptions options, Object parameter = null) : base(options)
        {
            Type currentContext = MethodBase.GetCurrentMethod().ReflectedType;
            string operation = string.Format(LogStrings.DataServerAPIBaseFormat, currentContext != null ? currentContext.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(operation);

                // A null parameter leaves both properties at their defaults, so processRequest
                // later rejects the missing cycle. Any other type fails this cast, and the rethrow
                // passes that exception to the caller.
                CoreView.PriorPostHelper ppHelper = (CoreView.PriorPostHelper)parameter;

                if (ppHelper != null)
                {
                    isPrior = ppHelper.isPrior;
                    inputCycle = ppHelper.cycleInfo;
                }

                logger.LogExit(operation);
            }
            catch (Exception e)
            {
                logger.LogExit(operation);
                throw;
            }
        }
        #endregion

        #region overriden methods
        public override object processRequest()
        {
            Type currentContext = MethodBase.GetCurrentMethod().ReflectedType;
            string operation = string.Format(LogStrings.DataServerAPIBaseFormat, currentContext != null ? currentContext.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(operation);

            try
            {
                // Without a reference cycle there is neither a cell nor an End to search from.
                if (inputCycle == null)
                {
                    throw new Exception(Resources.DataServerInvalidInputParameter);
                }
               
                MeasuredPartsBusinessLogicCore bl = new MeasuredPartsBusinessLogicCore(serviceOptions.databaseConnection);

                // Both lookups share this context, so the SQL log written below covers the queries
                // of both steps.
                using (MeasuredPartsContext context = new MeasuredPartsContext(bl.databaseConnection, bl.databaseConfiguration,
                                                                             new MeasuredPartsContextMetadataSource()))
                {
                    string cell = getCellFromCycleInfo(context, inputCycle);
                    CoreView.CycleInfo cycleInfo = buildCycleInfo(context, cell);

                    logger.LogSQL(context.Log.ToString());
                    logger.LogExit(operation);
                  
                    // This may be null when no adjacent part exists at the cell.
                    return cycleInfo;
                }
            }
            catch (Exception e)
            {
                logger.LogExit(operation);
                throw;
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Queries only parts at the given cell. It orders them by time on the side chosen by
        /// isPrior and maps the first one, or returns null when there is none.
        /// </summary>
        private CoreView.CycleInfo buildCycleInfo(MeasuredPartsContext context, string cell) {

            Type currentContext = MethodBase.GetCurrentMethod().ReflectedType;
            string operation = string.Format(LogStrings.DataServerAPIBaseFormat, currentContext != null ? currentContext.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(operation);

            try
            {
                var result = from measuredParts in context.MEASURED_PARTS
                                where measuredParts.LOCATION == cell
                                select new
                                {
                                    measuredParts.ID,
                                    measuredParts.SERIAL_NUMBER,
                                    measuredParts.NAME,
                                    measuredParts.DATE_TIME
                                };

                // Both comparisons are strict, so a part stamped exactly at End is never returned.
                // With End at 10:00 and parts at 09:00, 09:30 and 10:30, the prior search returns
                // 09:30 and the post search returns 10:30.
                if (isPrior)
                {
                    result = from a in result
                             where a.DATE_TIME < inputCycle.End
                             orderby a.DATE_TIME descending
                             select a;
                }
                else
                {
                    result = from a in result
                             where a.DATE_TIME > inputCycle.End
                             orderby a.DATE_TIME ascending
                             select a;
                }

                // Because of the ordering, the first row is the one closest in time to End.
                var r = result.FirstOrDefault();

                if (r == null)
                {
                    logger.LogExit(operation);
                    return null;
                }

                // A measured part has a single timestamp, so Start and End are both set to it.
                // PartID is taken from the part's NAME column.
                CoreView.CycleInfo cycleInfo = new CoreView.CycleInfo {SerialNumber = r.SERIAL_NUMBER, PartID = r.NAME, Start = r.DATE_TIME, End = r.DATE_TIME};

                var setupAttr = from measuredPartAttributes in context.MEASURED_PART_ATTRIBUTEs
                        where
                            measuredPartAttributes.MEASURED_PARTS_ID == r.ID &&
                            measuredPartAttributes.PART_ATTRIBUTE_NAME == "BundleSetupName"
                        select new
                        {
                            measuredPartAttributes.VALUE
                        };

                // When the part has no BundleSetupName attribute, SetupName keeps its default.
                var x = setupAttr.FirstOrDefault();

                if (x != null)
                {
                    cycleInfo.SetupName = x.VALUE;
                }

                var commentsQuery = from comments in context.COMMENTs
                                where comments.MEASURED_PARTS_ID == r.ID
                                select new
                                {
                                    comments.COMMENT_TEXT
                                };

                // Only the number of comments is fetched. Their text is not loaded.
                int count = commentsQuery.Count();

                cycleInfo.NumberComments = count;

                logger.LogExit(operation);
                return cycleInfo;
            }
            catch (Exception e)
            {
                logger.LogExit(operation);
                throw;
            }
        }

        /// <summary>
        /// Returns the LOCATION of the one part whose serial number and timestamp match the cycle's
        /// Start. It throws when no part matches.
        /// </summary>
        private string getCellFromCycleInfo(MeasuredPartsContext context, CoreView.CycleInfo cycleInfo)
        {
            Type currentContext = MethodBase.GetCurrentMethod().ReflectedType;
            string operation = string.Format(LogStrings.DataServerAPIBaseFormat, currentContext != null ? currentContext.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(operation);

            try
            {

                // The stored DATE_TIME is compared against the UTC form of Start.
                var searchDate = cycleInfo.Start.UtcDateTime;
                // SingleOrDefault throws if more than one part shares this serial number and
                // timestamp.
                var first = (from measuredParts in context.MEASURED_PARTS
                                where measuredParts.SERIAL_NUMBER == cycleInfo.SerialNumber && measuredParts.DATE_TIME == searchDate
                                select new
                                {
                                    measuredParts.LOCATION
                                }).SingleOrDefault();

                if (first == null)
                {
                    throw new Exception(Resources.DataServerUnableToFindCell);
                }

                logger.LogExit(operation);
                return first.LOCATION;
            }
            catch (Exception e)
            {
                logger.LogExit(operation);
                throw;
            }
        }
        #endregion
    }
}
