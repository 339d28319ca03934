/*
 * Computes conformance counts for the selected parts, bucketed by day or by week over a date
 * range. For each part, Calculate runs GetGroups, which keeps the first or last transaction per
 * part serial number. GetGroups then filters by measuring time and process number, and sorts the
 * survivors into one RFTRawData bucket per day or week. GetDataSource turns each bucket into an
 * RFTIndividualInformation by checking every variable's value against tolerance. Calculate then
 * sums the per-part lists bucket by bucket.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    #region  Data Structure

    /// <summary>
    /// Conformance tally for one day or week bucket; the part and feature counts are plain counters
    /// that Calculate adds across parts.
    /// </summary>
    public class RFTIndividualInformation
    {
        public RFTIndividualInformation()
        {
            ConformingParts = 0;
            TotalParts = 0;
            ConformingFeatures = 0;
            TotalFeatures = 0;
        }

        public int ConformingParts { get; set; }

        public int TotalParts { get; set; }

        public int ConformingFeatures { get; set; }

        public int TotalFeatures { get; set; }

        /// <summary>
        /// Derived from the summed counts, so a merged bucket gives a parts-weighted rate rather
        /// than an average of per-part rates; it returns 0 instead of dividing by zero when the
        /// bucket is empty.
        /// </summary>
        public double ConformingPartsPercentage
        {
            get
            {
                if (TotalParts == 0)
                {
                    return 0;
                }

                return 100.0 * ConformingParts / TotalParts;
            }
        }

        public double ConformingFeaturesPercentage
        {
            get
            {
                if (TotalFeatures == 0)
                {
                    return 0;
                }

                return 100.0 * ConformingFeatures / TotalFeatures;
            }
        }

        /// <summary>
        /// Not stored: always derived from TotalParts minus ConformingParts.
        /// </summary>
        public int DefectiveParts
        {
            get
            {
                return TotalParts - ConformingParts;
            }
        }

        public List<Transaction> adfadfa
        {
            get;
            set;
        }
        public string Label { get; set; }
    }

    /// <summary>
    /// One day or week bucket; Label is fixed when the bucket is created, and transactions are
    /// appended later by the grouping methods.
    /// </summary>
    public class RFTRawData
    {
        public RFTRawData(string label)
        {
            TransList = new List<Transaction>();
            this.Label = label;
        }
        public List<Transaction> TransList { get; set; }

        public string Label { get; set; }
    }

    #endregion

    public class RRCalculation
    {
        #region General Calculation Function

        /// <summary>
        /// Returns null when the conditions are invalid or no non-null part is selected; otherwise
        /// returns one entry per day or week bucket.
        /// </summary>
        public static List<RFTIndividualInformation> Calculate(RFTConditions parameters)
        { 
            List<RFTIndividualInformation> result = null;

            if (parameters.IsValid == false)
            {
                return result;
            }

            // Holds one bucket list per part, gathered first and merged in the loop below.
            List<List<RFTIndividualInformation>> infoSourceList = new List<List<RFTIndividualInformation>>();
            List<RFTRawData> rawDataList;
            foreach (Part p in parameters.SelectedParts)
            {
                if (p == null)
                {
                    continue;
                }
                rawDataList = GetGroups(parameters, p);

                // Only the part's own Variables are checked against its transactions.
                infoSourceList.Add(GetDataSource(p.Variables.ToList<Variable>(), rawDataList));
            }

            foreach (List<RFTIndividualInformation> infoSource in infoSourceList)
            {
                // The first non-empty list becomes the accumulator itself. An empty list, produced
                // when a filter returned null, is replaced by the next list rather than merged.
                if (result == null || result.Count == 0)
                {
                    result = infoSource;
                    continue;
                }

                // Non-empty lists have equal length and the same bucket order, because bucket
                // counts depend only on the parameters and the current culture, so index j is the
                // same day or week for every part. Labels come from the first list.
                for (int j = 0; j < infoSource.Count; j++)
                {
                    result[j].ConformingParts += infoSource[j].ConformingParts;
                    result[j].TotalParts += infoSource[j].TotalParts;
                    result[j].ConformingFeatures += infoSource[j].ConformingFeatures;
                    result[j].TotalFeatures += infoSource[j].TotalFeatures;
                }
            }

            return result;
        }

        /// <summary>
        /// Filter order matters. The first/last choice per serial number is made before the date
        /// and process filters, so a serial whose chosen transaction falls outside the period or
        /// process is dropped rather than replaced by another of its transactions.
        /// </summary>
        private static List<RFTRawData> GetGroups(RFTConditions parameters, Part part)
        {
            List<RFTRawData> result = null;

            IEnumerable<Transaction> trsList = null;
            trsList = GetFirstOrLastTransactions(parameters, part);
            trsList = GetSelectedPeriodTransactions(trsList, parameters);
            trsList = GetProcessRelatedTransactions(trsList, parameters, part);

            // Every mode other than Daily is bucketed weekly.
            if (parameters.PeriodQueryMode == RFTPeriodQueryMode.Daily)
            {
                result = FormDailyGroups(trsList, parameters);
            }
            else
            {
                result = FormWeeklyGroups(trsList, parameters);
            }

            return result;
        }

        #endregion General Calculation Function

        /// <summary>
        /// Determines whether the trace value name is existed in Var_trc_valuename or part_trace_name
        /// </summary>
        public static bool IsTraceExisted(Part part, string nameOfNecessaryTrace, bool ignoreCase)
        {
            bool result = true;

            if (part != null)
            {
                // With a part, only that part's trace names are searched. ignoreCase is passed
                // straight to String.Compare.
                result = !(part.Part_Trace_Names.Where(p => String.Compare(p.Trace_Name, nameOfNecessaryTrace, ignoreCase) == 0).FirstOrDefault() == null);
            }
            else
            {
                // Without a part, the search covers every trace name the data context returns; a
                // null list counts as not found.
                IEnumerable<String> traceNames = DataPageDataContext.Current.GetAllTraceNames();
                result = (traceNames == null ? false : ((traceNames.Where(p =>  String.Compare(p, nameOfNecessaryTrace, ignoreCase) == 0).FirstOrDefault()) == null ? false : true));
            }

            return result;
        }

        #region Filter Methods

        /// <summary>
        /// Returns null when the serial-number trace is undefined or absent, or when ApplyToMode is
        /// neither First nor Last; GetGroups then yields an empty bucket list.
        /// </summary>
        private static IEnumerable<Transaction> GetFirstOrLastTransactions(RFTConditions parameters, Part part)
        {
            string TraceNameOfPartSerialNO = TraceDefinitions.Current.RegTraceNameOfPartSerialNO.Value;
            if (String.IsNullOrEmpty(TraceNameOfPartSerialNO))
            {
                string message = String.Format(DPApplication.GetAppResource("strNoDefinitionWarning"), "PartSerialNumber");
                ExceptionHandler.ThrowException(message, true);
                return null;
            }

            if (!IsTraceExisted(part, TraceNameOfPartSerialNO, true))
            {
                return null;
            }

            IEnumerable<Transaction> resultTransactions = null;
            // Transactions with equal serial-number trace values form one group. GroupBy keeps
            // source order, so "first" and "last" follow the order of part.Transactions, not
            // measuring time.
            IEnumerable<IGrouping<String, Transaction>> groupedPartSerialNumberTransactions = part.Transactions.GroupBy(p => p.GetTraceValue_Value(TraceNameOfPartSerialNO, true));

            switch (parameters.ApplyToMode)
            {
                case RFTApplyToEnum.First: resultTransactions = groupedPartSerialNumberTransactions.Select(p => p.FirstOrDefault()); break;

                case RFTApplyToEnum.Last: resultTransactions = groupedPartSerialNumberTransactions.Select(p => p.LastOrDefault()); break;
            }

            return resultTransactions;
        }

        private static IEnumerable<Transaction> GetSelectedPeriodTransactions(IEnumerable<Transaction> transactions, RFTConditions parameters)
        {
            if (transactions == null)
            {
                return null;
            }
            // Both bounds are inclusive and compared with their time of day, so an EndDate at
            // midnight excludes measurements later on that day.
            return transactions.Where(p => DateTime.Compare(p.MeasuringTime, parameters.StartDate) >= 0 && DateTime.Compare(p.MeasuringTime, parameters.EndDate) <= 0);
        }

        private static IEnumerable<Transaction> GetProcessRelatedTransactions(IEnumerable<Transaction> transactions, RFTConditions parameters, Part part)
        {
            if (transactions == null)
            {
                return null;
            }

            string TraceNameOfProcessID = TraceDefinitions.Current.RegTraceNameOfProcessID.Value;

            if (String.IsNullOrEmpty(TraceNameOfProcessID))
            {
                string message = String.Format(DPApplication.GetAppResource("strNoDefinitionWarning"), "ProcessNumber");
                ExceptionHandler.ThrowException(message, true);
                return null;
            }

            if (!IsTraceExisted(part, TraceNameOfProcessID, true))
            {
                return null;
            }

            // String equality is exact and case-sensitive against ProcessNoValue.
            return transactions.Where(p => p.GetTraceValue_Value(TraceNameOfProcessID, true) == parameters.ProcessNoValue);
        }
        #endregion 

        #region Grouping Methods

        /// <summary>
        /// Builds one bucket for every calendar day from StartDate to EndDate inclusive, labelled
        /// with the current culture's short date.
        /// </summary>
        private static List<RFTRawData> FormDailyGroups(IEnumerable<Transaction> transactions, RFTConditions parameters)
        {
            if (transactions == null)
            {
                return new List<RFTRawData>();
            }

            // range becomes the inclusive day count. For example, 2023-12-30 to 2024-01-02 gives
            // 365 - 364 + 1 = 2 days in the first year, then adds day-of-year 2 of the end date,
            // for 4 buckets.
            int range = 0;
            int spYear;
            for (spYear = parameters.StartDate.Year; spYear <= parameters.EndDate.Year; spYear++)
            {
                if (spYear == parameters.StartDate.Year)
                {
                    DateTime firstYearEnd = new DateTime(spYear, 12, 31);
                    if (DateTime.Compare(firstYearEnd, parameters.EndDate) > 0)
                    {
                        firstYearEnd = parameters.EndDate;
                    }
                    range = firstYearEnd.DayOfYear - parameters.StartDate.DayOfYear + 1;
                }
                else
                {
                    DateTime epYear = new DateTime(spYear, 12, 31);
                    if (DateTime.Compare(epYear, parameters.EndDate) > 0)
                    {
                        epYear = parameters.EndDate;
                    }
                    range = range + epYear.DayOfYear;
                }
            }

            DateTime tempDate = parameters.StartDate;
            List<RFTRawData> resultRawData = new List<RFTRawData>();
            // If EndDate precedes StartDate, range is zero or negative and no buckets are created.
            for (int i = 0; i < range; i++)
            {
                resultRawData.Add(new RFTRawData(tempDate.ToString("d")));
                tempDate = tempDate.AddDays(1.0);
            }

            var groupedTransactions = transactions.GroupBy(p => p.MeasuringTime.ToString("d")).OrderBy(p => p.FirstOrDefault().MeasuringTime);
            foreach (var g in groupedTransactions)
            {
                // The bucket index is the whole-day offset of the group's date from StartDate;
                // offsets outside the bucket list are dropped.
                int itemCount = (g.First().MeasuringTime.Date - parameters.StartDate.Date).Days;
                if (itemCount >= 0 && itemCount < resultRawData.Count)
                {
                    resultRawData[itemCount].TransList.AddRange(g);
                }
            }

            return resultRawData;
        }

        /// <summary>
        /// Builds week buckets across the period using the current culture's first day of week and
        /// week rule. Weekly placement reads Transaction_Date, or the current time when it is null,
        /// rather than MeasuringTime.
        /// </summary>
        private static List<RFTRawData> FormWeeklyGroups(IEnumerable<Transaction> transactions, RFTConditions parameters)
        {
            if (transactions == null)
            {
                return new List<RFTRawData>();
            }

            int range = 0;
            DateTime a = parameters.StartDate;
            
            // Moves to the next week start. If StartDate is not itself a week start, range is set
            // to 1 for the partial leading week.
            while (a.DayOfWeek != CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek)
            {
                a = a.AddDays(1.0);
                range = 1;
            }
            
            // Counts days from that week start through EndDate inclusive, one bucket per 7 days
            // plus one for a trailing remainder. For example, a Wednesday start with weeks
            // starting Monday gives 1, then a Monday-to-Sunday span of 14 days adds 2, for 3
            // buckets.
            int b = (parameters.EndDate - a).Days + 1;
            range += b / 7;

            if (b % 7 != 0)
            {
                range++;
            }

            // Labels take the culture week number and year of StartDate plus 7 days per bucket, in
            // the form "week-year".
            DateTime tempDt = parameters.StartDate;
            List<RFTRawData> result = new List<RFTRawData>();
            for (int i = 0; i < range; i++)
            {
                if (i != 0)
                {
                    tempDt = tempDt.AddDays(7.0);
                }
                int week = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(tempDt, CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule, CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
                string year = tempDt.ToString("yyyy");
                result.Add(new RFTRawData(week.ToString() + "-" + year));
            }

            int sWeek = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(parameters.StartDate, CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule, CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
            int itemCount = 0;
            // Years are processed in ascending order so itemCount can carry the bucket index
            // across year boundaries.
            var groupedTransactions = transactions.GroupBy(p => (p.Transaction_Date ?? DateTime.Now).Year).OrderBy(p => (p.FirstOrDefault().Transaction_Date ?? DateTime.Now).Year);
            foreach (var g in groupedTransactions)
            {
                DateTime sDt = (g.FirstOrDefault().Transaction_Date ?? DateTime.Now);
                DateTime firstDayOfYear = new DateTime(sDt.Year, 1, 1);
                // In a later year, week numbering restarts at 1. Week 1 shares the previous year's
                // last bucket unless 1 January falls on the first day of the week, in which case
                // it opens a new bucket.
                if (firstDayOfYear.Year != parameters.StartDate.Year)
                {
                    sWeek = 1;
                    if (firstDayOfYear.DayOfWeek == CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek)
                    {
                        itemCount++;
                    }
                }

                var groupedWeekTransactions = g.GroupBy(p => CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(p.Transaction_Date ?? DateTime.Now, CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule, CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek));
                foreach (var gw in groupedWeekTransactions)
                {
                    // The bucket index is this week's offset from the first week of the year, plus
                    // the buckets used by earlier years; out-of-range indices are dropped.
                    int newItemCount = gw.Key - sWeek + itemCount;
                    if (newItemCount >= 0 && newItemCount < result.Count)
                    {
                        result[newItemCount].TransList.AddRange(gw);
                    }
                }
                // Leaves itemCount at the bucket index of this year's last week (31 December), for
                // the next year's offset.
                itemCount = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(new DateTime(sDt.Year, 12, 31), CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule, CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek) - sWeek + itemCount;
            }

            return result;
        }

        #endregion 

        #region RFTIndividualInformation Generation

        /// <summary>
        /// Produces one RFTIndividualInformation per bucket, in bucket order, so the result lines
        /// up with the bucket labels.
        /// </summary>
        private static List<RFTIndividualInformation> GetDataSource(List<Variable> varList, List<RFTRawData> rawDatas)
        {
            List<RFTIndividualInformation> result = new List<RFTIndividualInformation>();
            RFTIndividualInformation rftInfo;
            foreach (RFTRawData group in rawDatas)
            {
                rftInfo = new RFTIndividualInformation();
                rftInfo.Label = group.Label;

                foreach (Transaction trs in group.TransList)
                {
                    // Despite its name, isPartBad stays true only while no measured feature is out
                    // of tolerance, and true counts the part as conforming.
                    bool isPartBad = true;
                    Transaction_Data trsData = null;
                    foreach (Variable var in varList)
                    { 
                        trsData = trs.GetTransactionData(var);
                        if (trsData != null)
                        {
                            // Variables with no data in this transaction count toward neither
                            // feature total, so a transaction with no data for any variable still
                            // counts as a conforming part.
                            rftInfo.TotalFeatures += 1;
                            // One out-of-tolerance feature marks the whole part as non-conforming,
                            // but the remaining variables are still counted.
                            if (var.IsOutOfTolPercent(trsData.Data_Value, 1.0))
                            {
                                isPartBad = false;
                                continue;
                            }
                            rftInfo.ConformingFeatures += 1;
                        }
                    }

                    rftInfo.TotalParts += 1;

                    if (isPartBad)
                    {
                        rftInfo.ConformingParts += 1;
                    }
                }
                result.Add(rftInfo);
            }
           
            return result;
        }
        #endregion
    }
}
