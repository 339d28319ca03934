/*
 * Tests for RRCalculation, which counts parts and conforming parts per daily bucket, for either
 * the first or the last measurement of each serial number. Conditions builds one part with
 * variable X (9.9 to 10.1) and four transactions that carry "Serial" and "Process" traces, and
 * filters for process P1 over three days. RRCalculation reads the trace names from the shared
 * TraceDefinitions.Current, so the tests that calculate set those names before calling it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using Xunit;

namespace Datapage.Tests
{
    public class RightFirstTimeTests
    {
        /// <summary>
        /// Starting at 08:00 keeps the one-hour retry on the same day as the first try.
        /// </summary>
        private static readonly DateTime Day1 = new DateTime(2024, 3, 4, 8, 0, 0);

        private static Transaction Measured(Part part, Variable v, string serial, string process, DateTime when, double value)
        {
            // Each transaction is added to the part's own Transactions, which is where the
            // calculation finds it.
            var t = new Transaction { MeasuringTime = when, Transaction_Date = when };
            t.Trace_Values.Add(new Trace_Value { Trace_Name = "Serial", Trace_Value1 = serial });
            t.Trace_Values.Add(new Trace_Value { Trace_Name = "Process", Trace_Value1 = process });
            t.AddData(v, value);
            part.Transactions.Add(t);
            return t;
        }

        private static RFTConditions Conditions(RFTApplyToEnum applyTo)
        {
            var v = ChartMathTests.NewVariable();
            var part = new Part { Part_Name = "Bracket" };
            part.Variables.Add(v);
            // The part declares the trace as "SERIAL" while the transactions use "Serial". The
            // last test shows that IsTraceExisted matches it only when its third argument is true.
            part.Part_Trace_Names.Add(new Part_Trace_Name { Trace_Name = "SERIAL" });
            part.Part_Trace_Names.Add(new Part_Trace_Name { Trace_Name = "Process" });
            Measured(part, v, "S1", "P1", Day1, 10.0);                 // first try of S1: good
            Measured(part, v, "S1", "P1", Day1.AddHours(1), 10.5);     // second try of S1: bad
            Measured(part, v, "S2", "P1", Day1.AddDays(1), 10.5);      // S2: bad
            Measured(part, v, "S3", "P2", Day1.AddDays(1), 10.0);      // other process
            // StartDate is midnight of Day1 and EndDate two days later, which yields the three
            // daily buckets the tests expect.
            return new RFTConditions
            {
                SelectedParts = new List<Part> { part },
                StartDate = Day1.Date,
                EndDate = Day1.Date.AddDays(2),
                ProcessNoValue = "P1",
                ApplyToMode = applyTo,
                PeriodQueryMode = RFTPeriodQueryMode.Daily
            };
        }

        [Fact]
        public void Right_first_time_and_qualified_rate_per_day()
        {
            // TraceDefinitions.Current is shared state, so these values also stay in place for any
            // test that runs later.
            TraceDefinitions.Current.RegTraceNameOfPartSerialNO.Value = "Serial";
            TraceDefinitions.Current.RegTraceNameOfProcessID.Value = "Process";

            List<RFTIndividualInformation> first = RRCalculation.Calculate(Conditions(RFTApplyToEnum.First));
            Assert.Equal(3, first.Count);
            // First mode: S1's first try (10.0, good) falls on day 1 and S2 (10.5, bad) on day 2.
            // S3 belongs to process P2 and is not counted, so day 3 is empty.
            Assert.Equal(new[] { 1, 1, 0 }, first.Select(d => d.TotalParts));
            Assert.Equal(new[] { 1, 0, 0 }, first.Select(d => d.ConformingParts));
            Assert.Equal(new[] { 1, 0, 0 }, first.Select(d => d.ConformingFeatures));

            // Counting the last measurement of each serial number: S1 was re-measured bad.
            List<RFTIndividualInformation> last = RRCalculation.Calculate(Conditions(RFTApplyToEnum.Last));
            // In Last mode S1 counts with its retry of 10.5, which lies outside 9.9 to 10.1, so no
            // day has a conforming part.
            Assert.Equal(new[] { 0, 0, 0 }, last.Select(d => d.ConformingParts));

            // Modes other than First and Last select no transactions, so there are no buckets.
            Assert.Empty(RRCalculation.Calculate(Conditions(RFTApplyToEnum.Parts)));
        }

        [Fact]
        public void A_first_part_without_the_traces_adds_nothing()
        {
            TraceDefinitions.Current.RegTraceNameOfPartSerialNO.Value = "Serial";
            TraceDefinitions.Current.RegTraceNameOfProcessID.Value = "Process";

            // The first part defines neither trace, so it yields no buckets; the second part's
            // buckets are the result.
            var conditions = Conditions(RFTApplyToEnum.First);
            // The part without traces goes first, and the totals match the single-part case above.
            conditions.SelectedParts.Insert(0, new Part { Part_Name = "Bare" });
            List<RFTIndividualInformation> result = RRCalculation.Calculate(conditions);
            Assert.Equal(new[] { 1, 1, 0 }, result.Select(d => d.TotalParts));
            Assert.Equal(new[] { 1, 0, 0 }, result.Select(d => d.ConformingParts));
        }

        [Fact]
        public void Invalid_conditions_and_undefined_traces()
        {
            var noProcess = Conditions(RFTApplyToEnum.First);
            // An empty process filter makes Calculate return null instead of an empty list.
            noProcess.ProcessNoValue = "";
            Assert.Null(RRCalculation.Calculate(noProcess));

            var part = Conditions(RFTApplyToEnum.First).SelectedParts[0];
            Assert.True(RRCalculation.IsTraceExisted(part, "Serial", true));
            Assert.False(RRCalculation.IsTraceExisted(part, "Serial", false));
        }
    }
}
