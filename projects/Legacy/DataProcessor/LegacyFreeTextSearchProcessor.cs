/*
 * Finds measured parts whose data contains a free-text search string, and returns one
 * MeasurementCycle per matching part. The constructor only stores the criteria. processRequest
 * builds a SQL query in the Oracle or other dialect, filtered by date window and optionally by
 * cell, part name and bundle setup. It then tests each returned row in memory with a
 * case-insensitive substring match. For every part that matches, it adds a cycle whose comment
 * count and statistics come from legacyHelper.
 */
using Legacy.CoreView;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using DataServerDataContracts;
using DataServerCommon;
using DataServerResources.Properties;
using MeasuredPartsDomain;
using Telerik.OpenAccess.Data.Common;

namespace Legacy.DataProcessor
{
    /// <summary>
    /// Each instance carries one search; processRequest reads the criteria fields and may overwrite
    /// the two dates with defaults.
    /// </summary>
    public class LegacyFreeTextSearchProcessor : LegacyDataProcessor
    {
        /// <summary>
        /// Matched against mp.location; null or empty leaves the location filter out of the WHERE
        /// clause.
        /// </summary>
        string cell;

        DateTimeOffset startDate;
        DateTimeOffset endDate;
        string searchString;
        string partName;
        string bundleSetup;

        /// <summary>
        /// Row shape for ExecuteQuery, filled from the SQL column aliases; nbrOfComments has no
        /// matching alias and is not read here.
        /// </summary>
        private class FreeTextSearchRecordSet
        {
            public long ID { get; set; }
            public string serialNumber { get; set; }
            public string name { get; set; }
            public string bundleValue { get; set; }
            public DateTime dateTime { get; set; }
            public string programTypeName { get; set; }
            public int nbrOfComments { get; set; }
            public string commentText { get; set; }
        }

        public LegacyFreeTextSearchProcessor(ServiceOptions options, string cellForTextSearch, string searchText, DateTimeOffset startDateTime,
            DateTimeOffset endDateTime, string partNameForTextSearch, string bundleSetupForTextSearch)
            : base(options)
        {
            // Builds the "type.method" label used by LogEnter and LogExit from reflection on the
            // running method.
            string fullMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(fullMethodName);
                this.cell = cellForTextSearch;
                this.startDate = startDateTime;
                this.endDate = endDateTime;
                this.searchString = searchText;
                this.partName = partNameForTextSearch;
                this.bundleSetup = bundleSetupForTextSearch;

                logger.LogExit(fullMethodName);
            }
            catch (Exception)
            {
                // logger is checked here, since the failure may come before logging started.
                if (logger != null)
                {
                    logger.LogExit(fullMethodName);
                }
                throw;
            }
        }

        public override object processRequest()
        {
            string fullMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(fullMethodName);
                List<MeasurementCycle> transactions = null;
                string result;
                List<FreeTextSearchRecordSet> records;

                // As LegacyAPI documents it: an empty cell searches every cell, and dates not given
                // search the last seven days.
                if (startDate == default(DateTimeOffset)) startDate = DateTimeOffset.UtcNow.AddDays(-7);
                if (endDate == default(DateTimeOffset)) endDate = DateTimeOffset.UtcNow;

                // The context owns the connection only for the query and the per-row loop;
                // legacyHelper calls receive the connection settings and open their own access.
                using (MeasuredPartsContext context = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    // The comments join yields one row per comment, so a part with three comments
                    // comes back three times with different commentText. The WHERE clause ends
                    // with "and " only when a cell filter was written, so the date condition
                    // appended next can start the clause either way.
                    result = "select mp.ID, mp.SERIAL_NUMBER serialNumber, mp.NAME name, bundle.VALUE bundleValue, mp.DATE_TIME dateTime, pt.VALUE programTypeName, comments.COMMENT_TEXT commentText from measured_parts mp " +
                               "left outer join MEASURED_PART_ATTRIBUTES bundle on bundle.MEASURED_PARTS_ID = mp.ID and bundle.PART_ATTRIBUTE_NAME = 'BundleSetupName' " +
                               "left outer join MEASURED_PART_ATTRIBUTES pt on pt.MEASURED_PARTS_ID = mp.ID and pt.PART_ATTRIBUTE_NAME = 'ProgramType' " +
                               "left outer join comments on comments.MEASURED_PARTS_ID = mp.ID " +
                               "where " + (string.IsNullOrEmpty(cell) ? "" : "mp.location = " + (databaseConnection == "Oracle" ? ":" : "@") + "cell and ");

                    // Oracle binds named parameters with ":" and the other dialect with "@"; the
                    // same prefix must be used in the SQL text and in each ParameterName.
                    string paramPrefix = databaseConnection == "Oracle" ? ":" : "@";
                    List<DbParameter> parameters = new List<DbParameter> { new OAParameter { ParameterName = paramPrefix + "cell", Value = cell } };

                    if (databaseConnection == "Oracle")
                    {
                        // Dates are written as unpadded literals in the offset the DateTimeOffset
                        // carries, so a month of 3 and a minute of 7 appear as "3" and "7". The
                        // to_date mask parses them in 24-hour time.
                        result = result + "mp.DATE_TIME >= to_date('" + startDate.Month + "/" + startDate.Day + "/" + startDate.Year + " " + startDate.Hour + ":" +
                                            startDate.Minute + ":" + startDate.Second + "', 'MM/DD/YYYY HH24:MI:SS') and mp.DATE_TIME <= to_date('" + endDate.Month + "/" + endDate.Day + "/" + endDate.Year + " " + endDate.Hour + ":" +
                                            endDate.Minute + ":" + endDate.Second + "', 'MM/DD/YYYY HH24:MI:SS') ";
                    }
                    else
                    {
                        // The literal is parsed by Convert(DateTime, ...) without a style code, so
                        // its reading follows the server's date settings.
                        result = result + "mp.DATE_TIME >= Convert(DateTime, '" + startDate.Month + "/" + startDate.Day + "/" + startDate.Year + " " + startDate.Hour + ":" +
                                            startDate.Minute + ":" + startDate.Second + "') and mp.DATE_TIME <= Convert(DateTime, '" + endDate.Month + "/" + endDate.Day + "/" + endDate.Year + " " + endDate.Hour + ":" +
                                            endDate.Minute + ":" + endDate.Second + "') ";
                    }

                    // Only null skips the filter; an empty partName still adds an equality test
                    // against an empty name.
                    if (partName != null)
                    {
                        result = result + "and mp.NAME = " + paramPrefix + "partName ";
                        parameters.Add(new OAParameter { ParameterName = paramPrefix + "partName", Value = partName });
                    }

                    if (bundleSetup != null)
                    {
                        result = result + "and bundle.VALUE = " + paramPrefix + "bundleSetup ";
                        parameters.Add(new OAParameter { ParameterName = paramPrefix + "bundleSetup", Value = bundleSetup });
                    }

                    // Ordering by date and serial keeps the repeated rows of one part next to each
                    // other, which the ID check in the loop relies on.
                    result = result + "order by mp.DATE_TIME, mp.SERIAL_NUMBER";

                    logger.LogInfo(result);
                     // Runs the query with the bound parameters and materialises every row before
                     // filtering.
                     records = context.ExecuteQuery<FreeTextSearchRecordSet>(result, parameters.ToArray()).ToList();
                    logger.LogSQL(context.Log.ToString());

                    // No rows at all gives null. Rows that all fail the text test give an empty
                    // list instead.
                    if (records.Any() != true)
                    {
                        return null;
                    }

                    transactions = new List<MeasurementCycle>();
                    // calculate comment count for each transaction...
                    long id = 0;
                    foreach (FreeTextSearchRecordSet ts in records)
                    {
                        // Because id only changes on a match, each comment row of a part is tested
                        // until one matches. For example, if a part's rows carry comments "ok"
                        // then "scratch", a search for "scratch" fails on the first row and adds
                        // the part on the second.
                        if (id != ts.ID)
                        {
                            // do the search...the programName or partNumber can only come from the appropriate cell
                            bool ckFt = ts.name.ToUpper().Contains(searchString.ToUpper());

                            if (!ckFt)
                            {
                                ckFt = ts.serialNumber.ToUpper().Contains(searchString.ToUpper());
                            }

                            if (!ckFt)
                            {
                                // The date is matched by its ToString text in the current culture,
                                // so the format a user must type depends on that culture.
                                ckFt = ts.dateTime.ToString().ToUpper().Contains(searchString.ToUpper());
                            }

                            // programTypeName and commentText come from outer joins and are null
                            // when the part has no such attribute or comment.
                            if (!ckFt && ts.programTypeName != null)
                            {
                                ckFt = ts.programTypeName.ToUpper().Contains(searchString.ToUpper());
                            }

                            if (!ckFt && ts.commentText != null)
                            {
                                ckFt = ts.commentText.ToUpper().Contains(searchString.ToUpper());
                            }

                            // if we find a match, add
                            if (ckFt)
                            {
                                id = ts.ID;

                                CycleInfo info = new CycleInfo();
                                info.SerialNumber = ts.serialNumber;
                                info.PartID = ts.name;
                                info.SetupName = ts.bundleValue;
                                info.Start = ts.dateTime;
                                // A stored part has a single timestamp, so Start and End are the
                                // same value.
                                info.End = ts.dateTime;
                                // Each matched part costs further database work for the comment
                                // count and the statistics, on top of the search query.
                                info.NumberComments = legacyHelper.calculateCommentCount(ts.ID, databaseConnection, databaseConfiguration);

                                MeasurementCycle cycle = new MeasurementCycle();
                                cycle.CycleInfo = info;
                                cycle.FeatureStatistics = new CycleStatistics();
                                cycle.DimensionStatistics = new CycleStatistics();
                                this.legacyHelper.populateCycleStatistics(ts.ID, cycle.FeatureStatistics, cycle.DimensionStatistics, databaseConnection, databaseConfiguration);
                                transactions.Add(cycle);
                            }
                        }
                    }
                }
                return transactions;
            }
            catch (Exception)
            {
                // A failure anywhere, including in the legacyHelper calls, logs the exit and
                // rethrows unchanged.
                logger.LogExit(fullMethodName);
                throw;
            }

        }
    }
}
