/*
 * Imports ten cycles with hand-picked statuses into a new cell and checks that cycle-mode
 * historical statistics report each status as a share of the cycles, both for the whole cell and
 * for one part and bundle. A second test imports three cycles that each carry an extra surface
 * point. It then checks that ranked statistics asked with zero cycles and zero statistics cover
 * both dimensions across all three cycles. Each test takes its own cell from Cycle.NewCell, so
 * counts from other tests do not mix in.
 */
using System;
using System.Globalization;
using System.Linq;
using DataServerCommon;
using Legacy.CoreView;
using Xunit;

namespace Legacy.Tests
{
    /// <summary>
    /// The cycle status of imported CoreView cycles, and ranked statistics asked for all cycles and all statistics.
    /// </summary>
    public class CycleStatusAndAllCyclesTests
    {
        private readonly LegacyAPI api = Cycle.Api();
        /// <summary>
        /// Receives the status of every API call through an out parameter; the tests never read it.
        /// </summary>
        private StatusInformation status;

        [Fact]
        public void CycleModeHistoricalStatisticsCountTheImportedCycleStatuses()
        {
            string cell = Cycle.NewCell();
            DateTime first = new DateTime(2024, 7, 1, 8, 0, 0, DateTimeKind.Utc);
            // By hand: 6 Ok, 3 OutOfTolerance, 1 Rejected of 10 cycles.
            string[] statuses = { "Ok", "OutOfTolerance", "Ok", "Ok", "OutOfTolerance", "Ok", "Ok", "OutOfTolerance", "Ok", "Rejected" };
            for (int i = 0; i < statuses.Length; i++)
            {
                // Each cycle gets its own id, made from the cell plus the index, and a time one
                // minute after the one before.
                api.insertXmlAfterMeasurement(Cycle.Xml(cell, cell + "-" + i, first.AddMinutes(i), statuses[i]));
            }

            int cycles;
            CycleStatistics all = api.getHistoricalStatistics(cell, HistoricalStatisticsMode.Cycle, out cycles, out status);
            Assert.Equal(10, cycles);
            // Shares are fractions of the ten cycles: 6/10 = 0.6, 3/10 = 0.3 and 1/10 = 0.1.
            // Rounding to six places absorbs floating-point error before the exact comparison.
            Assert.Equal(new[] { 0.6, 0.3, 0.1 }, new[] { all.OK.Value, all.OutOfTolerance.Value, all.Rejected.Value }.Select(v => Math.Round(v, 6)));

            CycleStatistics bundle = api.getHistoricalStatisticsByBundle(cell, HistoricalStatisticsMode.Cycle, out cycles, "PART-" + cell, "Bundle1", out status);
            Assert.Equal(new[] { 0.6, 0.3, 0.1 }, new[] { bundle.OK.Value, bundle.OutOfTolerance.Value, bundle.Rejected.Value }.Select(v => Math.Round(v, 6)));
        }

        [Fact]
        public void RankedStatisticsWithZeroCyclesAndZeroStatisticsRankEveryStatisticOfEveryCycle()
        {
            string cell = Cycle.NewCell();
            DateTime first = new DateTime(2024, 7, 2, 8, 0, 0, DateTimeKind.Utc);
            for (int i = 0; i < 3; i++)
            {
                // Swaps the point's deviation so the three cycles carry 0.6, 0.7 and 0.8.
                // Invariant culture keeps a dot as the decimal separator in the XML.
                string point = Cycle.SurfacePoint.Replace("<Deviation>0.6<", "<Deviation>" + (0.6m + 0.1m * i).ToString(CultureInfo.InvariantCulture) + "<");
                api.insertXmlAfterMeasurement(Cycle.Xml(cell, cell + "-" + i, first.AddMinutes(i), "Ok", 0.02m * (i + 1)).Replace("</FeaturesList>", point + "</FeaturesList>"));
            }

            // The test expects zero cycles and zero statistics to mean no limit: every statistic
            // of every cycle is ranked.
            var ranked = api.getRankedStatistics(cell, "PART-" + cell, StatisticsMode.Dimension, StatisticFocus.CP, 0, 0, out status, null);

            Assert.Equal(new[] { "H1_DIA", "P1_DEV" }, ranked.Select(r => r.DimensionName).OrderBy(n => n));
            Assert.All(ranked, r => Assert.Equal(3, r.CyclesFound));
        }
    }
}
