/*
 * Runs MeasuredPartsBusinessLogic against a live database. A class fixture first inserts a master
 * theoretical part with feature F1 and dimension D1 through raw SQL, then stores three measured
 * parts of it one hour apart in a cell named after a random tag. All tests share that fixture and
 * read its parts; tests that update, delete or refuse parts build their own in other cells, so the
 * fixture's cell keeps exactly three parts. The tests cover storing and removing parts, binaries,
 * raw points, transaction lists and navigation, sources, feature trends and VOD frame metadata,
 * and the fault status each refusal carries.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using DataServerCommon;
using DataServerDataContracts;
using MeasuredPartsDomain;
using MySqlConnector;
using Xunit;

namespace MeasuredPartsDomain.Tests
{
    /// <summary>
    /// A master theoretical part (feature F1, dimension D1) of its own, and three measured parts of it
    /// measured one hour apart in a cell of their own, stored through MeasuredPartsBusinessLogic.
    /// </summary>
    public class MeasuredPartsFixture
    {
        public readonly MeasuredPartsBusinessLogic Logic = new MeasuredPartsBusinessLogic("Oracle");
        /// <summary>
        /// Twelve hex characters of a new GUID make names, serials and the cell unique per fixture,
        /// so repeated runs on the same database do not meet earlier rows.
        /// </summary>
        public readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 12);
        /// <summary>
        /// Ids of the theoretical rows inserted in the constructor; stored parts are expected to
        /// point at them.
        /// </summary>
        public readonly long TheoId, TheoFeatureId, TheoDimensionId;
        /// <summary>
        /// The three stored parts, oldest first; the tests read their IDs after they have been
        /// stored.
        /// </summary>
        public readonly List<MEASURED_PARTS> Cycle = new List<MEASURED_PARTS>();
        public string Cell { get { return "CELL-" + Tag; } }

        public MeasuredPartsFixture()
        {
            // The theoretical rows must exist before any measured part is added, because the
            // refusal test shows that a feature name missing here makes addMeasuredPart throw.
            TheoId = Insert("insert into THEORETICAL_PARTS (NAME, REVISION, MASTER, GUID) values (@n, 'A', 'Y', @g)", "THEO-" + Tag);
            // The feature and dimension SQL only uses @t, the theoretical part id; @n is bound to
            // null and left unused.
            TheoFeatureId = Insert("insert into THEORETICAL_FEATURES (NAME, FEATURE_TYPE, CRITICAL, THEORETICAL_PARTS_ID, GUID) values ('F1', 'PLANE', 'N', @t, @g)", null, TheoId);
            TheoDimensionId = Insert("insert into THEORETICAL_DIMENSIONS (NAME, DIMENSION_TYPE, NOMINAL_VALUE, UPPER_TOLERANCE, LOWER_TOLERANCE, BONUS, CRITICAL, THEORETICAL_PARTS_ID, CHANGE_SET_ID, GUID) " +
                                     "values ('D1', 'DISTANCE', 10, 0.5, -0.5, 0, 'N', @t, 0, @g)", null, TheoId);
            DateTime now = DateTime.Now;
            // Drops the sub-second remainder, then goes back three hours. A now of 10:15:42.750
            // loses 0.750 s, giving 10:15:42, and the start becomes 07:15:42, so the parts fall at
            // 07:15:42, 08:15:42 and 09:15:42, all before any part the tests create at
            // DateTime.Now.
            DateTime start = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond)).AddHours(-3);
            for (int i = 0; i < 3; i++)
                Cycle.Add(NewPart("S" + i + "-" + Tag, start.AddHours(i), Cell));
        }

        /// <summary>
        /// Opens a connection of its own for each call and binds all three parameters, whichever of
        /// them the SQL names. LastInsertedId returns the auto-increment id of the row just
        /// inserted.
        /// </summary>
        private static long Insert(string sql, string name, long theoId = 0)
        {
            using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["Oracle"].ConnectionString))
            {
                connection.Open();
                var command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@n", name);
                command.Parameters.AddWithValue("@t", theoId);
                // Every row gets a fresh GUID string for its GUID column.
                command.Parameters.AddWithValue("@g", Guid.NewGuid().ToString());
                command.ExecuteNonQuery();
                return command.LastInsertedId;
            }
        }

        /// <summary>
        /// Builds a part with one feature holding one raw point (1, 2, 3), the dimension D1 linked
        /// to that feature, the source and two attributes, stores it, and returns it so callers can
        /// read its ID. The feature name defaults to F1, which matches the theoretical feature.
        /// </summary>
        public MEASURED_PARTS NewPart(string serial, DateTime time, string cell, string featureName = "F1")
        {
            var feature = new MEASURED_FEATURES
            {
                NAME = featureName, FEATURE_TYPE = "PLANE", CRITICAL = 'N',
                MEASURED_RAW_DATA = new List<MEASURED_RAW_DATA> { new MEASURED_RAW_DATA { X = 1, Y = 2, Z = 3 } }
            };
            // Deviation 0.2 is the measured 10.2 minus the nominal 10 inserted for D1, inside its
            // band of plus or minus 0.5.
            var dimension = new MEASURED_DIMENSIONS { NAME = "D1", DIMENSION_TYPE = "DISTANCE", MEASURED_VALUE = 10.2m, DEVIATION = 0.2m, CRITICAL = 'N' };
            // Every part of one fixture names the same source and version, which the tests expect
            // to be stored once and shared. The operator attribute carries the serial, so tests
            // can tell whose operator came back.
            var part = new MEASURED_PARTS
            {
                NAME = "P-" + Tag, SERIAL_NUMBER = serial, DATE_TIME = time, LOCATION = cell, STATUS = "PASS", CYCLE_COMPLETE = 'Y',
                THEORETICAL_PARTS_ID = TheoId,
                SOURCES = new SOURCES { MEASUREMENT_SOURCE = "SRC-" + Tag, VERSION = "1.0" },
                MEASURED_FEATURES = new List<MEASURED_FEATURES> { feature },
                MEASURED_DIMENSIONS = new List<MEASURED_DIMENSIONS> { dimension },
                MEASURED_FEATURE_DIMENSIONS = new List<MEASURED_FEATURE_DIMENSIONS> { new MEASURED_FEATURE_DIMENSIONS { MEASURED_FEATURES = feature, MEASURED_DIMENSIONS = dimension } },
                MEASURED_PART_ATTRIBUTES = new List<MEASURED_PART_ATTRIBUTES>
                {
                    new MEASURED_PART_ATTRIBUTES { PART_ATTRIBUTE_NAME = "OPERATOR", VALUE = "op-" + serial, ATTRIBUTE_TYPE = "MeasurementInformation" },
                    new MEASURED_PART_ATTRIBUTES { PART_ATTRIBUTE_NAME = "SHIFT", VALUE = "1", ATTRIBUTE_TYPE = "UserDefined" }
                }
            };
            Logic.addMeasuredPart(part);
            return part;
        }
    }

    /// <summary>
    /// xUnit builds one MeasuredPartsFixture for this class, so its three parts are stored once and
    /// shared by every test.
    /// </summary>
    public class MeasuredPartsTests : IClassFixture<MeasuredPartsFixture>
    {
        private readonly MeasuredPartsFixture f;
        /// <summary>
        /// Every test goes through the fixture's business-logic instance.
        /// </summary>
        private MeasuredPartsBusinessLogic logic { get { return f.Logic; } }

        public MeasuredPartsTests(MeasuredPartsFixture fixture) { f = fixture; }

        /// <summary>
        /// Assert.Throws requires exactly DataServerException, not a subclass, and the thrown
        /// status must then match the expected one.
        /// </summary>
        private static void Fails(DataServerFaultStatus status, Action call)
        {
            Assert.Equal(status, Assert.Throws<DataServerException>(call).status);
        }

        [Fact]
        public void AddMeasuredPart_StoresThePartLinkedToItsTheoreticalPartAndSource()
        {
            MEASURED_PARTS stored = logic.getMeasuredPart(f.Cycle[0].ID);

            Assert.Equal("S0-" + f.Tag, stored.SERIAL_NUMBER);
            // MASTER_THEO_PARTS_ID is expected to equal the THEORETICAL_PARTS_ID the part was
            // built with.
            Assert.Equal(f.TheoId, stored.MASTER_THEO_PARTS_ID);
            // The feature and dimension ids are expected to resolve by name (F1 and D1) to the
            // rows the fixture inserted.
            Assert.Equal(f.TheoFeatureId, stored.MEASURED_FEATURES.Single().THEORETICAL_FEATURES_ID);
            Assert.Equal(f.TheoDimensionId, stored.MEASURED_DIMENSIONS.Single().THEORETICAL_DIMENSIONS_ID);
            // Sorted by name, so the order in which the attributes are stored does not matter.
            Assert.Equal(new[] { "OPERATOR", "SHIFT" }, stored.MEASURED_PART_ATTRIBUTES.Select(a => a.PART_ATTRIBUTE_NAME).OrderBy(n => n));
            // the first part created the source, the later ones refer to it
            Assert.NotNull(stored.SOURCE_ID);
            Assert.Equal(stored.SOURCE_ID, logic.getMeasuredPart(f.Cycle[2].ID).SOURCE_ID);
        }

        [Fact]
        public void AddMeasuredPart_RefusesAStoredIdAndAFeatureTheTheoreticalPartLacks()
        {
            // A part read back already carries an ID, so adding it again is refused as existing.
            Fails(DataServerFaultStatus.DataAlreadyExists, () => logic.addMeasuredPart(logic.getMeasuredPart(f.Cycle[0].ID)));
            // A feature F9 that the theoretical part lacks fails with a plain Exception whose
            // message names it. The part uses a cell of its own so it stays out of the fixture's
            // cell.
            var e = Assert.Throws<Exception>(() => f.NewPart("X-" + f.Tag, DateTime.Now, "NONE-" + f.Tag, "F9"));
            Assert.Contains("F9", e.Message);
            Fails(DataServerFaultStatus.DialogMessage, () => logic.addMeasuredPart(null));
        }

        [Fact]
        public void UpdateAndDeleteMeasuredPart_WriteTheGivenPartAndRemoveIt()
        {
            // Both parts live in a cell of their own five hours back, so deleting them leaves the
            // fixture's cell, trend and navigation results untouched.
            MEASURED_PARTS part = f.NewPart("U-" + f.Tag, DateTime.Now.AddHours(-5), "UPD-" + f.Tag);
            MEASURED_PARTS other = f.NewPart("V-" + f.Tag, DateTime.Now.AddHours(-5), "UPD-" + f.Tag);
            MEASURED_PARTS stored = logic.getMeasuredPart(part.ID);
            stored.STATUS = "FAIL";
            // another part of the same source, deleted meanwhile, is not brought back by the update
            logic.deleteMeasuredPart(other.ID);

            // Writes only the part read back and changed to FAIL.
            logic.updateMeasuredPart(stored);
            Assert.Equal("FAIL", logic.getMeasuredPart(part.ID).STATUS);
            Assert.Null(logic.getMeasuredPart(other.ID));

            logic.deleteMeasuredPart(part.ID);
            Assert.Null(logic.getMeasuredPart(part.ID));
            // Once the part is deleted, both delete and update report DataNotFound; id 0 is
            // refused separately with DialogMessage.
            Fails(DataServerFaultStatus.DataNotFound, () => logic.deleteMeasuredPart(part.ID));
            Fails(DataServerFaultStatus.DataNotFound, () => logic.updateMeasuredPart(stored));
            Fails(DataServerFaultStatus.DialogMessage, () => logic.getMeasuredPart(0));
        }

        [Fact]
        public void MeasuredBinary_IsAddedAndReadByPartAndNameAndById()
        {
            long partId = f.Cycle[0].ID;
            byte[] image = Encoding.UTF8.GetBytes("png-" + f.Tag);
            // The binary is stored under the part and a name, with IMAGE as its type tag.
            logic.addMeasuredBinary(partId, image, "image.png", "IMAGE");

            string type = null;
            // type goes in by ref as null and comes back holding the stored type tag.
            Assert.Equal(image, logic.getMeasuredBinary(partId, "image.png", ref type));
            Assert.Equal("IMAGE", type);
            // binaryDataExists takes the theoretical part id, not the measured part id, and is
            // expected to find the IMAGE binary through a part measured against it.
            Assert.True(logic.binaryDataExists(f.TheoId, "IMAGE"));
            // The binary's own id is read from the part's MEASURED_BINARIES collection, matched by
            // name.
            long binaryId = logic.getMeasuredPart(partId).MEASURED_BINARIES.Single(b => b.NAME == "image.png").ID;
            Assert.Equal(image, logic.getMeasuredBinaryByID(binaryId));
        }

        [Fact]
        public void MeasuredBinary_RefusesDuplicatesMissingPartsAndUnknownBinaries()
        {
            long partId = f.Cycle[1].ID;
            // Works on the second part, with names that no other test uses.
            logic.addMeasuredBinary(partId, new byte[] { 1 }, "twice.bin", "DATA");
            // The same part and name count as a duplicate, even with different content.
            Fails(DataServerFaultStatus.DataAlreadyExists, () => logic.addMeasuredBinary(partId, new byte[] { 2 }, "twice.bin", "DATA"));
            // long.MaxValue stands for a part id that no stored part has.
            Fails(DataServerFaultStatus.DataNotFound, () => logic.addMeasuredBinary(long.MaxValue, new byte[] { 1 }, "x.bin", "DATA"));
            Fails(DataServerFaultStatus.DialogMessage, () => logic.addMeasuredBinary(partId, null, "x.bin", "DATA"));

            string type = null;
            // type stays null after the failed lookup: nothing is written to it when no binary
            // matches.
            Fails(DataServerFaultStatus.NotFound, () => logic.getMeasuredBinary(partId, "missing.bin", ref type));
            Assert.Null(type);
            Fails(DataServerFaultStatus.NotFound, () => logic.getMeasuredBinaryByID(long.MaxValue));
        }

        [Fact]
        public void GetMeasuredRawData_ReturnsThePointsOfTheFeature()
        {
            long featureId = f.Cycle[0].MEASURED_FEATURES.Single().ID;

            // Single holds because the feature was built with exactly one raw point.
            MEASURED_RAW_DATA point = logic.getMeasuredRawData(featureId).Single();

            Assert.Equal(new decimal?[] { 1, 2, 3 }, new[] { point.X, point.Y, point.Z });
            // An unknown feature id gives an empty list, not a fault.
            Assert.Empty(logic.getMeasuredRawData(long.MaxValue));
        }

        [Fact]
        public void GetTransactionList_ReturnsTheCellsPartsNewestFirstWithTheirOperator()
        {
            // PartIds holds theoretical part ids and limits the list to parts measured against the
            // fixture's master.
            var criteria = new TransactionCriteria { Cell = f.Cell, NumberOfTransactions = 10, PartIds = new List<long> { f.TheoId } };

            List<TransactionInfo> list = logic.getTransactionList(criteria);

            // Newest first, so the list is Cycle in reverse order, and index 2 is the oldest part,
            // S0.
            Assert.Equal(f.Cycle.Select(p => p.ID).Reverse(), list.Select(t => t.ID));
            Assert.Equal("op-S0-" + f.Tag, list[2].Operator);
            // NumberOfTransactions caps how many entries come back.
            criteria.NumberOfTransactions = 2;
            Assert.Equal(2, logic.getTransactionList(criteria).Count);
            // An id that no theoretical part has matches nothing, which gives an empty list
            // instead of a fault.
            criteria.PartIds = new List<long> { long.MaxValue };
            Assert.Empty(logic.getTransactionList(criteria));
        }

        [Fact]
        public void GetTransactionList_RefusesNoTransactionsAndAnEndBeforeTheStart()
        {
            // Both refusals carry the enum's default status: zero transactions, and an end date
            // one day before the start.
            Fails(default(DataServerFaultStatus), () => logic.getTransactionList(new TransactionCriteria { Cell = f.Cell, NumberOfTransactions = 0 }));
            var backwards = new TransactionCriteria { Cell = f.Cell, NumberOfTransactions = 1, StartDate = DateTime.Now, EndDate = DateTime.Now.AddDays(-1) };
            Fails(default(DataServerFaultStatus), () => logic.getTransactionList(backwards));
        }

        [Fact]
        public void GetTransactionData_BuildsFeaturesDimensionsAndTheAskedAttributes()
        {
            MEASURED_PARTS part = f.Cycle[1];

            // Asks for the OPERATOR attribute only; features and dimensions come back keyed by
            // name.
            RENVATECTransaction transaction = logic.getTransactionData(new List<long> { part.ID }, new List<string> { "OPERATOR" }).Single();

            Assert.Equal(part.SERIAL_NUMBER, transaction.SerialNumber);
            Assert.Equal(f.TheoId, transaction.TheoreticalPartID);
            Assert.Equal(new[] { "D1" }, transaction.Features["F1"].DimensionNames);
            RENVATECDimension dimension = transaction.Dimensions["D1"];
            // Nominal and tolerances come from the theoretical D1 row (10, 0.5, -0.5), and the
            // measured 10.2 comes from the part.
            Assert.Equal(new decimal?[] { 10m, 10.2m, 0.5m, -0.5m }, new[] { dimension.Nominal, dimension.Measured, dimension.UpperTolerance, dimension.LowerTolerance });
            Assert.Equal("op-" + part.SERIAL_NUMBER, transaction.Attributes.Single().Value);
            // A null attribute list returns both attributes, while an empty list is refused.
            Assert.Equal(2, logic.getTransactionData(new List<long> { part.ID }, null).Single().Attributes.Count);
            Assert.Throws<DataServerException>(() => logic.getTransactionData(new List<long> { part.ID }, new List<string>()));
        }

        [Fact]
        public void LastPreviousAndNextTransaction_WalkTheCellAndStopAtItsEnds()
        {
            // Other tests store their parts in other cells, so the newest fixture part stays the
            // cell's last transaction.
            TransactionInfo last = logic.getLastTransaction(f.Cell);
            Assert.Equal(f.Cycle[2].ID, last.ID);
            Assert.Equal("op-" + f.Cycle[2].SERIAL_NUMBER, last.Operator);

            // Navigation needs only ID, time and cell. Cycle[1] lies one hour after Cycle[0] and
            // one hour before Cycle[2].
            var middle = new TransactionInfo { ID = f.Cycle[1].ID, DateTime = f.Cycle[1].DATE_TIME, Cell = f.Cell };
            Assert.Equal(f.Cycle[0].ID, logic.getPreviousTransaction(middle).ID);
            Assert.Equal(f.Cycle[2].ID, logic.getNextTransaction(middle).ID);

            // Stepping past either end gives null, and so does asking for the last transaction of
            // an empty cell; ID 0 throws instead.
            Assert.Null(logic.getNextTransaction(last));
            Assert.Null(logic.getPreviousTransaction(new TransactionInfo { ID = f.Cycle[0].ID, DateTime = f.Cycle[0].DATE_TIME, Cell = f.Cell }));
            Assert.Null(logic.getLastTransaction("EMPTY-" + f.Tag));
            Assert.Throws<DataServerException>(() => logic.getNextTransaction(new TransactionInfo { ID = 0 }));
        }

        [Fact]
        public void GetApplicationSources_ListsTheStoredSourceOnce()
        {
            List<RENVATECSource> sources = logic.getApplicationSources();

            // Single holds because all fixture parts name the same source, which is listed once.
            Assert.Equal("1.0", sources.Single(s => s.Name == "SRC-" + f.Tag).Version);
        }

        [Fact]
        public void GetFeatureTrendList_ReturnsTheFeatureOfTheNewestPartsOfTheCell()
        {
            // A count of 2 keeps the two newest parts of the cell, newest first.
            List<MEASURED_FEATURES> trend = logic.getFeatureTrendList("F1", 2, f.Cell);

            Assert.Equal(new[] { f.Cycle[2].ID, f.Cycle[1].ID }, trend.Select(t => t.MEASURED_PARTS_ID));
            // A zero count and an empty feature name are both refused with DialogMessage.
            Fails(DataServerFaultStatus.DialogMessage, () => logic.getFeatureTrendList("F1", 0, f.Cell));
            Fails(DataServerFaultStatus.DialogMessage, () => logic.getFeatureTrendList("", 2, f.Cell));
        }

        [Fact]
        public void GetVodMetaData_ListsTheFramesOfTheNewestPartsOldestFirst()
        {
            // Gives each of the three parts one JSON-VOD frame and one ZIP-VOD archive.
            foreach (MEASURED_PARTS part in f.Cycle)
            {
                logic.addMeasuredBinary(part.ID, new byte[] { 1 }, "frame-" + part.SERIAL_NUMBER, "JSON-VOD");
                logic.addMeasuredBinary(part.ID, new byte[] { 2 }, "zip-" + part.SERIAL_NUMBER, "ZIP-VOD");
            }

            // The criteria name no cell; the theoretical part id picks the parts. Two transactions
            // keep the two newest parts, and they are listed oldest first: Cycle[1], then
            // Cycle[2].
            VodMetaData vod = logic.getVodMetaData(new VodCriteria { NumberOfTransactions = 2 }, f.TheoId);

            Assert.Equal(new[] { "frame-" + f.Cycle[1].SERIAL_NUMBER, "frame-" + f.Cycle[2].SERIAL_NUMBER }, vod.frames.Select(x => x.name));
            // With compressed data and no count, three entries come back, one per part.
            Assert.Equal(3, logic.getVodMetaData(new VodCriteria { UseCompressedData = true }, f.TheoId).frames.Count);
            // An end one minute before the oldest part leaves no frames.
            Assert.Empty(logic.getVodMetaData(new VodCriteria { EndDate = f.Cycle[0].DATE_TIME.AddMinutes(-1) }, f.TheoId).frames);
        }
    }
}
