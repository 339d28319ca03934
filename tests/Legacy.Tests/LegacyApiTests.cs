/*
 * Exercises LegacyAPI end to end against the database connection named "Oracle". Cycles are built
 * from the sample Samples/cycle.xml by text substitution and stored with
 * insertXmlAfterMeasurement. The tests then read them back, move between them, search, comment and
 * summarise them as statistics and trends, and attach CTN files and external data. StoredCell is
 * an xUnit class fixture, so its ten cycles are inserted once for the class and shared by every
 * test that reads stored.Cell. Tests that delete cycles, stream steps, or need other features,
 * times or an empty model create their own cell with Cycle.NewCell. Each test instance builds its
 * own LegacyAPI, and the status field receives every call's out StatusInformation.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DataServerCommon;
using Legacy.CoreView;
using Legacy.CoreView.ResultFile;
using Xunit;

namespace Legacy.Tests
{
    /// <summary>
    /// Ten cycles of one new cell, stored through LegacyAPI.insertXmlAfterMeasurement: H1_DIA
    /// deviations 0.02, 0.05 ... 0.29, cycle 3 out of tolerance, the others Ok.
    /// </summary>
    public class StoredCell
    {
        /// <summary>
        /// A fresh cell name per fixture keeps rows from earlier runs in the same database out of
        /// this cell's counts. Tests rely on this when they expect exactly 10 cycles and one
        /// comment.
        /// </summary>
        public readonly string Cell = Cycle.NewCell();
        /// <summary>
        /// Cycle i starts i minutes after this, so the ten cycles run from 08:00 to 08:09 UTC.
        /// </summary>
        public readonly DateTime First = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// One insert result per cycle, in cycle order; the first test expects every entry to be
        /// null.
        /// </summary>
        public readonly StatusInformation[] Inserted;

        public StoredCell()
        {
            // ToArray forces all ten inserts to run here, in order, because Select alone is lazy.
            // Only index 3 gets the OutOfTolerance status, so the cell holds 9 Ok cycles and 1 out
            // of tolerance, which the statistics tests count as 0.9 and 0.1.
            Inserted = Enumerable.Range(0, 10).Select(i => Cycle.Api().insertXmlAfterMeasurement(
                Cycle.Xml(Cell, Serial(i), First.AddMinutes(i), i == 3 ? "OutOfTolerance" : "Ok", Deviation(i)))).ToArray();
        }

        /// <summary>
        /// For example, cycle 7 of cell "LC-0123456789" has the serial "LC-0123456789-7".
        /// </summary>
        public string Serial(int i) { return Cell + "-" + i; }
        /// <summary>
        /// Cycle i gets 0.02 + 0.03·i: i = 0 gives 0.02, i = 2 gives 0.08 and i = 9 gives 0.29.
        /// Decimal keeps the text written into the XML exact.
        /// </summary>
        public static decimal Deviation(int i) { return 0.02m + 0.03m * i; }
        /// <summary>
        /// Matches the "PART-" + cell text that Xml substitutes for the PART token.
        /// </summary>
        public string Part { get { return "PART-" + Cell; } }
        /// <summary>
        /// Start and End are both set to the cycle's start minute; the API lookups receive this as
        /// the key of cycle i.
        /// </summary>
        public CycleInfo Info(int i) { return new CycleInfo { SerialNumber = Serial(i), Start = First.AddMinutes(i), End = First.AddMinutes(i) }; }
    }

    /// <summary>The sample cycle (Samples/cycle.xml) and the LegacyAPI as the data server's WCF service builds it.</summary>
    public static class Cycle
    {
        public static LegacyAPI Api()
        {
            // Every call builds a separate LegacyAPI with its own event bus.
            return new LegacyAPI(new ServiceOptions { databaseConnection = "Oracle" }, new RenvatecEventManager.EventBus());
        }

        /// <summary>
        /// "LC-" plus the first 10 hex digits of a new GUID gives a 13-character name that is very
        /// unlikely to repeat across runs.
        /// </summary>
        public static string NewCell() { return "LC-" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        public static string Xml(string cell, string serial, DateTime time, string status = "Ok", decimal deviation = 0.02m)
        {
            // The sample is read from the test output folder, and every occurrence of each token
            // is replaced. The time is written to the second with a literal "+00:00" offset, so
            // callers pass UTC times. The deviation is formatted with the invariant culture so it
            // always uses a '.' decimal point. Text that is not substituted, such as the project
            // "Bracket" and the operator "Miller", comes from the sample unchanged.
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples", "cycle.xml"))
                .Replace("PART", "PART-" + cell).Replace("SERIAL", serial).Replace("CELL", cell)
                .Replace("TIME", time.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "+00:00")
                .Replace("STATUS", status).Replace("DEVIATION", deviation.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>The same cycle with its feature list replaced, as a streamed step sends it.</summary>
        public static string WithFeatures(string xml, string features)
        {
            // Singleline lets '.' cross line breaks, and the greedy ".*" runs from the first
            // <FeaturesList> to the last </FeaturesList>, so the whole list is replaced. An empty
            // string leaves an empty list.
            return Regex.Replace(xml, "<FeaturesList>.*</FeaturesList>", "<FeaturesList>" + features + "</FeaturesList>", RegexOptions.Singleline);
        }

        /// <summary>
        /// Feature P1 has a deviation of 0.6, which is outside the ±0.5 tolerance but inside the ±2
        /// rejected limits, so its status is OutOfTolerance. The actual X of 50.6 against a nominal
        /// 50 gives that 0.6.
        /// </summary>
        public const string SurfacePoint =
            "<Feature i:type=\"SurfacePoint\"><Type>SurfacePoint</Type><ID>2</ID><Name>P1</Name><Status>OutOfTolerance</Status><Location>Top</Location>" +
            "<Dimensions><Dimension><Type>Deviation</Type><ID>2</ID><Name>P1_DEV</Name><Status>OutOfTolerance</Status><Deviation>0.6</Deviation><Limits>" +
            "<Tolerance><UpperDelta>0.5</UpperDelta><LowerDelta>-0.5</LowerDelta></Tolerance><Trending><UpperDelta>0.4</UpperDelta><LowerDelta>-0.4</LowerDelta></Trending>" +
            "<Rejected><UpperDelta>2</UpperDelta><LowerDelta>-2</LowerDelta></Rejected></Limits></Dimension></Dimensions><Point><Type>Surface</Type>" +
            "<Nominal><Point><X>50</X><Y>0</Y><Z>5</Z></Point><Normal><I>1</I><J>0</J><K>0</K></Normal><Direction><I>0</I><J>1</J><K>0</K></Direction></Nominal>" +
            "<Actual><Point><X>50.6</X><Y>0</Y><Z>5</Z></Point><Normal><I>1</I><J>0</J><K>0</K></Normal><Direction><I>0</I><J>1</J><K>0</K></Direction></Actual></Point></Feature>";
    }

    public class LegacyApiTests : IClassFixture<StoredCell>
    {
        /// <summary>
        /// The same fixture instance is shared by every test in the class.
        /// </summary>
        private readonly StoredCell stored;
        /// <summary>
        /// A new LegacyAPI for each test instance, since xUnit creates one instance per test.
        /// </summary>
        private readonly LegacyAPI api = Cycle.Api();
        /// <summary>
        /// The out target for each call's status, overwritten call by call; each assertion on it
        /// reads the most recent call.
        /// </summary>
        private StatusInformation status;

        public LegacyApiTests(StoredCell stored) { this.stored = stored; }

        [Fact]
        public void AStoredCycleIsReadBackAsResultFile()
        {
            // Assert.Null is passed as the check for each element, so each of the ten inserts must
            // have returned null.
            Assert.All(stored.Inserted, Assert.Null);

            // Cycle 9 is looked up by its serial and its start time.
            ResultFile file = api.getFeaturesObject(stored.Info(9), out status);

            Assert.Equal(stored.Serial(9), file.resultHeader.measurementInformation.cycleInformation.serialNumber);
            Assert.Equal(stored.Cell, file.resultHeader.measurementInformation.globalInformation.cellInformation);
            Assert.Equal("Bracket", file.resultHeader.measurementInformation.projectInformation.projectName);
            Assert.Equal("Miller", file.userAttributesInformation.userAttributesGeneral.Single(a => a.key == "Operator").value);
            // The sample carries one feature, so Single also checks that no extra feature was
            // stored.
            var hole = file.featureInformation.features.Single();
            Assert.Equal("H1", hole.name);
            // The expected 0.29 is Deviation(9). The stored value is a double, so it is compared
            // to 6 decimal places.
            Assert.Equal(0.29, hole.Dimensions.Single().deviation.Value, 6);
        }

        [Fact]
        public void AStreamedCycleGetsTheAddedFeatureAndItsEnd()
        {
            string cell = Cycle.NewCell();
            DateTime time = new DateTime(2024, 6, 1, 9, 0, 0, DateTimeKind.Utc);
            // A fresh cell keeps this cycle's added features and changed operator away from the
            // shared fixture.
            string xml = Cycle.Xml(cell, cell + "-1", time);
            Assert.Null(api.insertXmlAfterMeasurement(xml));

            // The step carries only P1; the later read still expects H1, so the test requires
            // addFeature to add to the stored features rather than replace them.
            Assert.Null(api.addFeature(Cycle.WithFeatures(xml, Cycle.SurfacePoint)));
            // The end message carries an empty feature list and the operator changed to "Meier".
            // The test expects the features to stay and the user attribute to take the new value.
            Assert.Null(api.sendEnd(Cycle.WithFeatures(xml, "").Replace("Miller", "Meier")));

            // No End is given; the cycle is found by serial and start alone.
            ResultFile file = api.getFeaturesObject(new CycleInfo { SerialNumber = cell + "-1", Start = time }, out status);
            Assert.Equal(new[] { "H1", "P1" }, file.featureInformation.features.Select(f => f.name).OrderBy(n => n));
            Assert.Contains(file.userAttributesInformation.userAttributesGeneral, a => a.value == "Meier");
        }

        [Fact]
        public void ADeletedCycleIsGoneFromItsCell()
        {
            string cell = Cycle.NewCell();
            var cycle = new CycleInfo { SerialNumber = cell + "-1", Start = new DateTime(2024, 6, 2, 9, 0, 0, DateTimeKind.Utc) };
            api.insertXmlAfterMeasurement(Cycle.Xml(cell, cycle.SerialNumber, cycle.Start.UtcDateTime));
            // The XML from getFeatures is what deleteMeasurementCycle receives as its cycle
            // identification.
            string header = api.getFeatures(cycle, out status);

            Assert.Equal(0, api.deleteMeasurementCycle(header).errorStatus);

            // The cell had only this cycle, so after the delete getCycleLast is expected to return
            // null with error status 1.
            Assert.Null(api.getCycleLast(cell, out status));
            Assert.Equal(1, status.errorStatus);
        }

        [Fact]
        public void LastPriorAndNextCycleOfACell()
        {
            // The last cycle of the stored cell is cycle 9, the one with the latest start.
            CycleInfo last = api.getCycleLast(stored.Cell, out status);
            Assert.Equal(0, status.errorStatus);
            Assert.Equal(stored.Serial(9), last.SerialNumber);
            Assert.Equal(stored.First.AddMinutes(9), last.Start.UtcDateTime);
            Assert.Equal(stored.Part, last.PartID);
            Assert.Equal("Bundle1", last.SetupName);

            // Prior and next are expected to follow start order: before 9 comes 8, and after 8
            // comes 9.
            CycleInfo prior = api.getCyclePriorTo(last, out status);
            Assert.Equal(stored.Serial(8), prior.SerialNumber);
            Assert.Equal(stored.Serial(9), api.getCyclePostTo(prior, out status).SerialNumber);
            Assert.Equal(0, status.errorStatus);

            // Before the first and after the last there is no cycle: null and status 1.
            Assert.Null(api.getCyclePriorTo(stored.Info(0), out status));
            // Cycle 0 is the earliest, so no cycle comes before it.
            Assert.Equal("Unable to find prior transaction", status.errorCode);
            Assert.Null(api.getCyclePostTo(last, out status));
            Assert.Equal(1, status.errorStatus);
        }

        [Fact]
        public void FeaturesAndOneFeatureAsXmlAndAsResultFile()
        {
            // getFeatures returns the result file as XML text, which DeSerialize reads back into a
            // ResultFile.
            string xml = api.getFeatures(stored.Info(2), out status);
            ResultFile read = new ResultFile();
            read.DeSerialize(xml);
            Assert.Equal("H1_DIA", read.featureInformation.features.Single().Dimensions.Single().name);

            ResultFile one = new ResultFile();
            // The name argument narrows the result to the feature "H1".
            one.DeSerialize(api.getFeature(stored.Info(2), out status, "H1"));
            Assert.Equal("H1", one.featureInformation.features.Single().name);
            ResultFile oneFile = api.getFeatureObject(stored.Info(2), out status, "H1");
            // Deviation(2) = 0.02 + 0.03·2 = 0.08.
            Assert.Equal(0.08, oneFile.featureInformation.features.Single().Dimensions.Single().deviation.Value, 6);

            // A feature the cycle does not have gives a result file without features.
            Assert.Empty(api.getFeatureObject(stored.Info(2), out status, "NO-SUCH-FEATURE").featureInformation.features);
        }

        [Fact]
        public void ACommentIsAddedListedAndCounted()
        {
            // Cycle 5 of the shared cell gets the only comment this class adds, so the count below
            // can be exactly 1.
            Assert.Equal(0, api.addComment(stored.Info(5), "checked by QA").errorStatus);

            Assert.Contains(api.getComments(stored.Info(5), out status), c => c.comment == "checked by QA");
            Assert.Equal(0, status.errorStatus);
            // The cycle before cycle 6 is cycle 5, and its CycleInfo is expected to report the one
            // comment.
            Assert.Equal(1, api.getCyclePriorTo(stored.Info(6), out status).NumberComments);
        }

        [Fact]
        public void FreeTextSearchMatchesInTheCellAndTheBundle()
        {
            // ±1 hour around 08:00 covers all ten starts, 08:00 to 08:09.
            DateTimeOffset from = stored.First.AddHours(-1), to = stored.First.AddHours(1);

            // Searching for serial 7's text inside the cell is expected to find that cycle alone.
            var bySerial = api.freeTextSearch(stored.Cell, stored.Serial(7), from, to, out status);
            Assert.Equal(stored.Serial(7), bySerial.Single().CycleInfo.SerialNumber);
            // All ten cycles carry part stored.Part and bundle "Bundle1", so all ten are expected.
            Assert.Equal(10, api.freeTextSearchByBundle(stored.Cell, "inline", from, to, stored.Part, "Bundle1", out status).Count);
            // The ?? treats a null return like an empty list, so either answer passes.
            Assert.Empty(api.freeTextSearchByBundle(stored.Cell, "inline", from, to, stored.Part, "OtherBundle", out status) ?? new System.Collections.Generic.List<MeasurementCycle>());
        }

        [Fact]
        public void FreeTextSearchWithoutDatesLooksAtTheLastSevenDaysOfEveryCell()
        {
            string cell = Cycle.NewCell();
            DateTime recent = DateTime.UtcNow.AddHours(-1);
            // Drops the sub-second part; Xml writes times to whole seconds, so recent then equals
            // the stored start time.
            recent = recent.AddTicks(-(recent.Ticks % TimeSpan.TicksPerSecond));
            api.insertXmlAfterMeasurement(Cycle.Xml(cell, cell + "-1", recent));

            // Default dates for both bounds; the test expects a search window of the last seven
            // days, which includes a start one hour ago.
            Assert.Equal(cell + "-1", api.freeTextSearch(cell, cell, default(DateTimeOffset), default(DateTimeOffset), out status).Single().CycleInfo.SerialNumber);
            // An empty cell name is expected to search every cell, and the serial is unique, so
            // one hit.
            Assert.Single(api.freeTextSearch("", cell + "-1", default(DateTimeOffset), default(DateTimeOffset), out status));
            // An explicit window of three to two days before the start excludes the cycle, and the
            // result is expected to be null, not an empty list.
            Assert.Null(api.freeTextSearch(cell, cell, recent.AddDays(-3), recent.AddDays(-2), out status));
        }

        [Fact]
        public void StatisticsOfACycle()
        {
            // Cycle 0 is Ok, so its one feature gives an OK fraction of 1.0. Cycle 3 is
            // OutOfTolerance, so in dimension mode its OutOfTolerance fraction is 1.0.
            Assert.Equal(1.0, api.getStatistics(stored.Info(0), StatisticsMode.Feature, out status).OK);
            Assert.Equal(1.0, api.getStatistics(stored.Info(3), StatisticsMode.Dimension, out status).OutOfTolerance);
            Assert.Equal(0, status.errorStatus);
        }

        [Fact]
        public void HistoricalStatisticsOfACell()
        {
            int cycles;
            // The out parameter reports the cycles counted: 10 here. 9 of them are Ok and 1 is out
            // of tolerance, giving 0.9 and 0.1.
            CycleStatistics features = api.getHistoricalStatistics(stored.Cell, HistoricalStatisticsMode.Feature, out cycles, out status);
            Assert.Equal(10, cycles);
            Assert.Equal(0.9, features.OK.Value, 6);
            Assert.Equal(0.1, features.OutOfTolerance.Value, 6);

            CycleStatistics dimensions = api.getHistoricalStatisticsByBundle(stored.Cell, HistoricalStatisticsMode.Dimension, out cycles, stored.Part, "Bundle1", out status);
            Assert.Equal(0.9, dimensions.OK.Value, 6);
            // With a bundle that has no cycles, OK is expected to be 0.0 rather than null.
            Assert.Equal(0.0, api.getHistoricalStatisticsByBundle(stored.Cell, HistoricalStatisticsMode.Dimension, out cycles, stored.Part, "OtherBundle", out status).OK);
        }

        [Fact]
        public void RankedStatisticsComputeCpFromTheDeviations()
        {
            // These are the stored deviations 0.02, 0.05 … 0.29.
            double[] deviations = Enumerable.Range(0, 10).Select(i => (double)StoredCell.Deviation(i)).ToArray();
            // Sample standard deviation with n − 1 = 9. For the values 0.02 + 0.03·i the mean is
            // 0.155, the sum of squares is 0.0009·82.5 and sigma ≈ 0.0908.
            double sigma = Math.Sqrt(deviations.Sum(d => (d - deviations.Average()) * (d - deviations.Average())) / 9);

            // The "H1" filter leaves one ranked entry.
            RankedStatistic cp = api.getRankedStatistics(stored.Cell, stored.Part, StatisticsMode.Feature, StatisticFocus.CP, 10, 5, out status, "H1").Single();
            Assert.Equal(10, cp.CyclesFound);
            // 0.2 is the width of the ±0.1 tolerance, so CP = 0.2 / (6·0.0908) ≈ 0.367.
            Assert.Equal(0.2 / (6 * sigma), cp.CP, 6);
            Assert.Equal(0.9, cp.PIST, 6);

            RankedStatistic byBundle = api.getRankedStatisticsByBundle(stored.Cell, stored.Part, StatisticsMode.Dimension, StatisticFocus.CPK, 10, 5, "H1", "Bundle1", out status).Single();
            Assert.Equal("H1_DIA", byBundle.DimensionName);
            // Every stored cycle is in Bundle1, so filtering by that bundle must not change CPK.
            Assert.Equal(cp.CPK, byBundle.CPK, 6);
        }

        [Fact]
        public void RankedStatisticsOfAPartKeepFeaturesWithTheSameDimensionNameApart()
        {
            string cell = Cycle.NewCell();
            for (int i = 0; i < 3; i++)
            {
                // Three cycles with deviations 0, 0.01 and 0.02 in a fresh cell.
                string xml = Cycle.Xml(cell, cell + "-" + i, stored.First.AddMinutes(i), "Ok", 0.01m * i);
                // Singleline lets the match cover the whole H1 feature element across lines.
                string h1 = Regex.Match(xml, "<Feature .*</Feature>", RegexOptions.Singleline).Value;
                // A copy of H1 renamed H2 with ID 2 is appended; it keeps the dimension name
                // H1_DIA, so the two features share a dimension name.
                api.insertXmlAfterMeasurement(Cycle.WithFeatures(xml, h1 + h1.Replace("<Name>H1</Name>", "<Name>H2</Name>").Replace("<ID>1</ID>", "<ID>2</ID>")));
            }

            // A null feature filter ranks every feature of the part.
            var ranked = api.getRankedStatistics(cell, "PART-" + cell, StatisticsMode.Dimension, StatisticFocus.CP, 10, 5, out status, null);
            Assert.Equal(new[] { "H1", "H2" }, ranked.Select(r => r.FeatureName).OrderBy(n => n));
            // Each feature must count its own 3 cycles; merging the shared dimension name would
            // give 6.
            Assert.All(ranked, r => Assert.Equal(3, r.CyclesFound));
        }

        [Fact]
        public void TopStatisticsOfACell()
        {
            int cycles, top;
            // The stored cell has one feature, H1, so Single holds. Its OutOfTolerance fraction is
            // 1 out of 10 cycles.
            TopStatistic feature = api.getTopStatistics(stored.Cell, StatisticsMode.Feature, CycleStatus.OutOfTolerance, out cycles, out top, out status).Single();
            Assert.Equal(10, cycles);
            Assert.Equal("H1", feature.name);
            Assert.Equal(0.1, feature.cycleStats.OutOfTolerance.Value, 6);

            TopStatistic dimension = api.getTopStatisticsByBundle(stored.Cell, StatisticsMode.Dimension, CycleStatus.OutOfTolerance, out cycles, out top, stored.Part, "Bundle1", out status).Single();
            Assert.Equal("H1_DIA", dimension.name);
            // Dimension H1_DIA is Ok in 9 of the 10 cycles.
            Assert.Equal(0.9, dimension.cycleStats.OK.Value, 6);
        }

        [Fact]
        public void MeasurementTrendListsTheDeviationsOldestFirstWithTheirLimits()
        {
            int cycles;
            var request = new TrendRequest { featureName = "H1", dimensionName = "H1_DIA" };
            TrendData trend = api.getMeasurementTrend(request, stored.Cell, out cycles, out status).Single();

            Assert.Equal(10, cycles);
            // The actual values must come back in cycle order 0 to 9, oldest first, matching
            // Deviation(i).
            Assert.Equal(Enumerable.Range(0, 10).Select(StoredCell.Deviation), trend.listMeasurementData.Select(m => m.actual.Value));
            Assert.Equal(stored.Serial(0), trend.listMeasurementData[0].cycleInfo.SerialNumber);
            MeasurementData point = trend.listMeasurementData[0];
            // The limits come from the sample file: tolerance ±0.1, trending ±0.08 and rejected
            // ±0.5, read as upper then lower for each pair.
            Assert.Equal(new decimal?[] { 0.1m, -0.1m, 0.08m, -0.08m, 0.5m, -0.5m },
                new[] { point.upperTolerance, point.lowerTolerance, point.upperTrending, point.lowerTrending, point.upperRejected, point.lowerRejected });
            // The largest deviation is Deviation(9) = 0.29.
            Assert.Equal(0.29m, trend.maxValue);

            // A bundle with no cycles is expected to give one trend entry with no measurement data
            // rather than an empty list.
            Assert.Empty(api.getMeasurementTrendByBundle(request, stored.Cell, out cycles, stored.Part, "OtherBundle", out status).Single().listMeasurementData);
        }

        [Fact]
        public void CtnFilesAreSentReadCheckedAndListed()
        {
            string cell = Cycle.NewCell();
            // A fresh cell makes a fresh part model, so no CTN exists for it before the send.
            api.insertXmlAfterMeasurement(Cycle.Xml(cell, cell + "-1", new DateTime(2024, 6, 3, 9, 0, 0, DateTimeKind.Utc)));
            string model = "PART-" + cell;

            Assert.False(api.checkCtn(model, "A", out status));
            Assert.Equal(0, api.sendCtn(new byte[] { 1, 2, 3 }, model, "A").errorStatus);

            // The bytes are expected to come back unchanged for the same model and version.
            Assert.Equal(new byte[] { 1, 2, 3 }, api.getCtn(model, "A", out status));
            Assert.True(api.checkCtn(model, "A", out status));
            CtnInfo listed = api.listCtns(model, out status).Single();
            Assert.Equal("A", listed.version);
            // A second CTN for the same model and version is refused.
            Assert.Throws<Exception>(() => api.sendCtn(new byte[] { 4 }, model, "A"));
        }

        [Fact]
        public void ACtnSentWithSpfEnabledCreatesThePartAndItsInspectionPlanInSpf()
        {
            string work = Path.Combine(Path.GetTempPath(), "Legacy.Tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            // Sets TEMP only when it is unset, pointing it at the same temp path, for code run
            // here that reads that variable.
            if (Environment.GetEnvironmentVariable("TEMP") == null) Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
            // Disposing the site at the end of the using block stops it before its folder is
            // deleted.
            using (var site = SPF.Client.StandIn.ServerSite.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInSite.xml"), Path.Combine(work, "server")))
            {
                var options = new ServiceOptions { databaseConnection = "Oracle", SPFEnabled = true, SPFServerHost = site.Host, SPFServerSite = site.Name,
                                                   SPFUserName = "planner", SPFUserPassword = "planner1", SPFFileSiteName = site.Name, SPFDataFolder = work };
                var spfApi = new LegacyAPI(options, new RenvatecEventManager.EventBus());
                string cell = Cycle.NewCell();
                spfApi.insertXmlAfterMeasurement(Cycle.Xml(cell, cell + "-1", new DateTime(2024, 6, 4, 9, 0, 0, DateTimeKind.Utc)));
                // The object count is taken before sendCtn so that the growth it causes can be
                // measured.
                int objects = site.ObjectCount;

                Assert.Equal(0, spfApi.sendCtn(new byte[] { 5 }, "PART-" + cell, "A").errorStatus);

                Assert.True(site.ObjectCount > objects);
                // The send is expected to close every SPF session it opened.
                Assert.Equal(0, site.OpenSessions);
                var theoretical = new TheoreticalPartsDomain.TheoreticalPartsBusinessLogic("Oracle");
                // The theoretical part for the model and version "A" must now carry a non-empty
                // "Inspection Plan GUID" attribute.
                Assert.False(string.IsNullOrEmpty(theoretical.getTheoreticalPartAttribute(theoretical.getTheoreticalPartsID("PART-" + cell, "A"), "Inspection Plan GUID")));
            }
            // Runs only when the test passes; a failed assertion leaves the folder behind.
            Directory.Delete(work, true);
        }

        [Fact]
        public void ExternalDataIsSentAndReadBackWithItsType()
        {
            // The data is attached to cycle 4 under the description "photo", with its type stored
            // alongside.
            Assert.Equal(0, api.sendExternalData(new byte[] { 9, 8, 7 }, stored.Info(4), "photo", DataType.PNG).errorStatus);

            DataType type;
            // The type is returned through an out parameter next to the bytes.
            Assert.Equal(new byte[] { 9, 8, 7 }, api.getExternalData(stored.Info(4), "photo", out status, out type));
            Assert.Equal(DataType.PNG, type);

            // No file under that description: null and status 1.
            Assert.Null(api.getExternalData(stored.Info(4), "no-such-file", out status, out type));
            // 1 is the error status the test expects when nothing is found.
            Assert.Equal(1, status.errorStatus);
        }

        [Fact]
        public void VersionAndDataServerConnection()
        {
            VersionInfo version = api.getVersion();
            Assert.False(string.IsNullOrEmpty(version.DataServerVersion));
            Assert.False(string.IsNullOrEmpty(version.DataBaseVersion));

            // 0 here is the status of a working connection.
            Assert.Equal(0, api.checkDataServerConnection().errorStatus);
        }

        [Fact]
        public void RequestsThatFindNoCycleReportItInTheStatus()
        {
            // An empty cell name matches no cycle; a missing one is an invalid input.
            Assert.Null(api.getCycleLast("", out status));
            // An empty cell name runs the search and finds nothing, which gives this error code.
            Assert.Equal("Unable to find transaction", status.errorCode);
            Assert.Null(api.getCycleLast(null, out status));
            // A null cell name is expected to give error status 1 as well, with no exception.
            Assert.Equal(1, status.errorStatus);

            // The serial matches no stored cycle.
            var unknown = new CycleInfo { SerialNumber = "no-such-serial", Start = stored.First };
            // addComment reports an unknown cycle, or one with no serial, through status 1 instead
            // of throwing.
            Assert.Equal(1, api.addComment(unknown, "lost").errorStatus);
            Assert.Equal(1, api.addComment(new CycleInfo(), "no serial").errorStatus);
            // Assert.Throws<Exception> requires the exact type Exception, not a subclass; getCtn,
            // by contrast, must throw DataServerException.
            Assert.Throws<Exception>(() => api.getFeaturesObject(unknown, out status));
            Assert.Throws<Exception>(() => api.getStatistics(unknown, StatisticsMode.Feature, out status));
            Assert.Throws<DataServerException>(() => api.getCtn("no-such-model", "A", out status));
            // For an unknown model, checkCtn answers false and listCtns returns null instead of
            // throwing.
            Assert.False(api.checkCtn("no-such-model", "A", out status));
            Assert.Null(api.listCtns("no-such-model", out status));
        }
    }
}
