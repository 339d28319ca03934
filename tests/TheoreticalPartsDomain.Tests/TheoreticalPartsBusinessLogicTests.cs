/*
 * Calls TheoreticalPartsBusinessLogic directly against a live database and checks both stored
 * results and refusals. Most facts store a part built by NewPart under a fresh UniqueName, look
 * its ID up with getTheoreticalPartsID and work from that ID. Bad input is expected to throw
 * DataServerException. Fault reduces each such call to the status it carries, so the asserts
 * compare DataServerFaultStatus values. Only the delete fact removes its part, so names must
 * differ from run to run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataServerCommon;
using DataServerDataContracts;
using TheoreticalPartsDomain;
using Xunit;

namespace TheoreticalPartsDomain.Tests
{
    /// <summary>The jobs the WCF service gives TheoreticalPartsBusinessLogic, on the MariaDB of App.config.</summary>
    public class TheoreticalPartsBusinessLogicTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every fact, so each test gets its own logic
        /// object.
        /// </summary>
        private readonly TheoreticalPartsBusinessLogic logic = new TheoreticalPartsBusinessLogic("Oracle");

        /// <summary>
        /// A GUID in "N" format is 32 hex digits. The first 16 give names of "TPD-" plus 16 hex
        /// characters, 20 in all.
        /// </summary>
        private static string UniqueName() { return "TPD-" + Guid.NewGuid().ToString("N").Substring(0, 16); }

        // A part with one feature (and its characteristic), one dimension, their link and one attribute.
        private static THEORETICAL_PARTS NewPart(string name, string revision)
        {
            // Every child collection is created empty so the Add calls below have lists to fill.
            var part = new THEORETICAL_PARTS { NAME = name, REVISION = revision, THEORETICAL_FEATURES = new List<THEORETICAL_FEATURES>(), THEORETICAL_DIMENSIONS = new List<THEORETICAL_DIMENSIONS>(), THEORETICAL_FEATURE_DIMENSIONS = new List<THEORETICAL_FEATURE_DIMENSIONS>(), THEORETICAL_PART_ATTRIBUTES = new List<THEORETICAL_PART_ATTRIBUTES>() };
            var feature = new THEORETICAL_FEATURES { NAME = "Hole1", FEATURE_TYPE = "Circle", CRITICAL = 'N', CHARACTERISTICS = new List<CHARACTERISTICS> { new CHARACTERISTICS { NAME = "Diameter", DOUBLE_VALUE = 4.5 } } };
            var dimension = new THEORETICAL_DIMENSIONS { NAME = "Hole1 Dia", DIMENSION_TYPE = "Diameter", CRITICAL = 'Y', NOMINAL_VALUE = 4.5m };
            part.THEORETICAL_FEATURES.Add(feature);
            part.THEORETICAL_DIMENSIONS.Add(dimension);
            // The link refers to the feature and dimension objects rather than IDs, since none
            // exist until the part is stored. The read-back fact checks the IDs that result.
            part.THEORETICAL_FEATURE_DIMENSIONS.Add(new THEORETICAL_FEATURE_DIMENSIONS { THEORETICAL_FEATURES = feature, THEORETICAL_DIMENSIONS = dimension });
            part.THEORETICAL_PART_ATTRIBUTES.Add(new THEORETICAL_PART_ATTRIBUTES { PART_ATTRIBUTE_NAME = "Operator", VALUE = "Ann", ATTRIBUTE_TYPE = "General" });
            return part;
        }

        /// <summary>
        /// Assert.Throws demands exactly DataServerException, not a derived type, and hands back
        /// the exception so its status can be returned.
        /// </summary>
        private static DataServerFaultStatus Fault(Action call) { return Assert.Throws<DataServerException>(call).status; }

        [Fact]
        public void AddedPartIsReadBackWithItsGraphByIdNameAndGuid()
        {
            string name = UniqueName();
            // Passing true stores the part even when the name and revision already exist. The next
            // fact shows what true and false do in that case.
            logic.addTheoreticalPart(NewPart(name, "A"), true);

            long id = logic.getTheoreticalPartsID(name, "A");
            THEORETICAL_PARTS part = logic.getTheoreticalPart(id);

            // The first part stored for a name and revision is the master.
            Assert.Equal('Y', part.MASTER);
            Assert.True(logic.isMaster(id));
            THEORETICAL_FEATURES feature = part.THEORETICAL_FEATURES.Single();
            THEORETICAL_DIMENSIONS dimension = part.THEORETICAL_DIMENSIONS.Single();
            Assert.Equal(4.5, feature.CHARACTERISTICS.Single().DOUBLE_VALUE);
            Assert.NotNull(feature.GUID);
            Assert.Equal(4.5m, dimension.NOMINAL_VALUE);
            THEORETICAL_FEATURE_DIMENSIONS link = part.THEORETICAL_FEATURE_DIMENSIONS.Single();
            // All three link IDs must match the stored feature, the stored dimension and the part.
            Assert.Equal(new[] { feature.ID, dimension.ID, id }, new[] { link.THEORETICAL_FEATURES_ID, link.THEORETICAL_DIMENSIONS_ID, link.THEORETICAL_PARTS_ID });
            Assert.Equal(id, logic.getTheoreticalPartIdByGuid(new Guid(part.GUID)));
            // An unknown revision or an unknown GUID reports Warning, while ID 0 is refused as
            // InvalidArguments.
            Assert.Equal(DataServerFaultStatus.Warning, Fault(() => logic.getTheoreticalPartsID(name, "B")));
            Assert.Equal(DataServerFaultStatus.Warning, Fault(() => logic.getTheoreticalPartIdByGuid(Guid.NewGuid())));
            Assert.Equal(DataServerFaultStatus.InvalidArguments, Fault(() => logic.getTheoreticalPart(0)));
        }

        [Fact]
        public void SameNameAndRevisionIsStoredAsNonMasterOrNotAtAll()
        {
            string name = UniqueName();
            THEORETICAL_PARTS master = NewPart(name, "A");
            logic.addTheoreticalPart(master, true);

            THEORETICAL_PARTS copy = NewPart(name, "A");
            // Same name and revision again with true: the part is stored as a second, non-master
            // row with its own ID, which addTheoreticalPart writes back into copy.
            logic.addTheoreticalPart(copy, true);
            THEORETICAL_PARTS notSaved = NewPart(name, "A");
            // With false nothing new is stored. notSaved only receives the existing master's ID.
            logic.addTheoreticalPart(notSaved, false);

            Assert.Equal('N', logic.getTheoreticalPart(copy.ID).MASTER);
            Assert.NotEqual(master.ID, copy.ID);
            Assert.Equal(master.ID, notSaved.ID);
            // Two rows in all: the master and the copy.
            Assert.Equal(2, logic.getTheoreticalParts().Count(p => p.NAME == name));
            // copy now carries an ID, so adding it again is refused as ItemAlreadyExists.
            Assert.Equal(DataServerFaultStatus.ItemAlreadyExists, Fault(() => logic.addTheoreticalPart(copy, true)));
            Assert.Equal(DataServerFaultStatus.InvalidArguments, Fault(() => logic.addTheoreticalPart(null, true)));
        }

        [Fact]
        public void UpdateWritesChangedAndNewChildren()
        {
            string name = UniqueName();
            logic.addTheoreticalPart(NewPart(name, "A"), true);
            THEORETICAL_PARTS part = logic.getTheoreticalPart(logic.getTheoreticalPartsID(name, "A"));

            part.THEORETICAL_PART_ATTRIBUTES.Single().VALUE = "Bob";
            // Hole2 is passed in with no GUID and no characteristics.
            part.THEORETICAL_FEATURES.Add(new THEORETICAL_FEATURES { NAME = "Hole2", FEATURE_TYPE = "Circle", CRITICAL = 'N' });
            logic.updateTheoreticalPart(part);

            THEORETICAL_PARTS stored = logic.getTheoreticalPart(part.ID);
            Assert.Equal("Bob", stored.THEORETICAL_PART_ATTRIBUTES.Single().VALUE);
            Assert.Equal(new[] { "Hole1", "Hole2" }, stored.THEORETICAL_FEATURES.Select(f => f.NAME).OrderBy(n => n));
            // Update gives the new feature a GUID as well.
            Assert.All(stored.THEORETICAL_FEATURES, f => Assert.NotNull(f.GUID));

            THEORETICAL_PARTS unknown = NewPart(name, "A");
            // An ID no row has; update reports ComponentNotFound rather than inserting a new part.
            unknown.ID = -1;
            Assert.Equal(DataServerFaultStatus.ComponentNotFound, Fault(() => logic.updateTheoreticalPart(unknown)));
            Assert.Equal(DataServerFaultStatus.InvalidArguments, Fault(() => logic.updateTheoreticalPart(null)));
        }

        [Fact]
        public void PartAttributesAreListedAndAdded()
        {
            string name = UniqueName();
            logic.addTheoreticalPart(NewPart(name, "A"), true);
            long id = logic.getTheoreticalPartsID(name, "A");

            logic.addTheoreticalPartAttribute(id, "Shift", "2", "General");

            // Names come back in this order, Operator from NewPart and then Shift, since
            // Assert.Equal compares sequences item by item.
            Assert.Equal(new[] { "Operator", "Shift" }, logic.getPartAttributes(id));
            Assert.Equal("2", logic.getTheoreticalPartAttribute(id, "Shift"));
            // A missing attribute on a known part gives null, not a fault. An unknown part faults,
            // as the next fact shows.
            Assert.Null(logic.getTheoreticalPartAttribute(id, "Missing"));
        }

        [Fact]
        public void PartAttributesOfAnUnknownPartAreRefused()
        {
            // long.MaxValue serves as an ID that no stored part has.
            Assert.Equal(DataServerFaultStatus.ComponentNotFound, Fault(() => logic.addTheoreticalPartAttribute(long.MaxValue, "Shift", "2", "General")));
            Assert.Equal(DataServerFaultStatus.ComponentNotFound, Fault(() => logic.getTheoreticalPartAttribute(long.MaxValue, "Shift")));
        }

        [Fact]
        public void DeleteRemovesThePart()
        {
            string name = UniqueName();
            logic.addTheoreticalPart(NewPart(name, "A"), true);
            long id = logic.getTheoreticalPartsID(name, "A");

            logic.deleteTheoreticalPart(id);

            // After deletion, reading the ID returns null, whereas ID 0 throws. A second delete
            // reports ComponentNotFound.
            Assert.Null(logic.getTheoreticalPart(id));
            Assert.False(logic.partExists(name, "A"));
            Assert.Equal(DataServerFaultStatus.ComponentNotFound, Fault(() => logic.deleteTheoreticalPart(id)));
            Assert.Equal(DataServerFaultStatus.InvalidArguments, Fault(() => logic.deleteTheoreticalPart(0)));
        }

        [Fact]
        public void BinariesAreAddedAndReadByNameAndById()
        {
            string name = UniqueName();
            logic.addTheoreticalPart(NewPart(name, "A"), true);
            long partId = logic.getTheoreticalPartsID(name, "A");
            byte[] data = { 1, 2, 3, 250 };

            logic.addTheoreticalBinary(name, "A", data, "plan.json", "JSON-VOD");

            string type = null;
            // The binary's type comes back through the ref parameter.
            Assert.Equal(data, logic.getTheoreticalBinary(name, "A", "plan.json", ref type));
            Assert.Equal("JSON-VOD", type);
            string binaryName = null;
            // getCadMetaDataID finds the part's binary and sets its file name through the ref
            // parameter. The returned ID then reads back the same bytes.
            long binaryId = logic.getCadMetaDataID(partId, ref binaryName, false);
            Assert.Equal("plan.json", binaryName);
            Assert.Equal(data, logic.getTheoreticalBinaryByID(binaryId));

            // The same file name twice gives ItemAlreadyExists and an empty name gives
            // InvalidArguments. An unknown part, an unknown file or ID -1 each gives Warning.
            Assert.Equal(DataServerFaultStatus.ItemAlreadyExists, Fault(() => logic.addTheoreticalBinary(name, "A", data, "plan.json", "JSON-VOD")));
            Assert.Equal(DataServerFaultStatus.InvalidArguments, Fault(() => logic.addTheoreticalBinary(name, "A", data, "", "JSON-VOD")));
            Assert.Equal(DataServerFaultStatus.Warning, Fault(() => logic.addTheoreticalBinary(UniqueName(), "A", data, "plan.json", "JSON-VOD")));
            Assert.Equal(DataServerFaultStatus.Warning, Fault(() => logic.getTheoreticalBinary(name, "A", "other.json", ref type)));
            Assert.Equal(DataServerFaultStatus.Warning, Fault(() => logic.getTheoreticalBinaryByID(-1)));
        }

        [Fact]
        public void PartImagesAreSetListedReadAndDeleted()
        {
            string name = UniqueName();
            logic.addTheoreticalPart(NewPart(name, "A"), true);
            long id = logic.getTheoreticalPartsID(name, "A");
            string guid = logic.getTheoreticalPart(id).GUID;
            byte[] front = { 9, 8, 7 }, side = { 6, 5 };

            // A new part has no image.
            Assert.Null(logic.getPartImage(name, "A"));
            logic.updatePartImage(new PartInfo { Name = name, Revision = "A", Image = new DataServerBinary { Name = "front.png", Binary = front } });
            Assert.Equal(front, logic.getPartImage(name, "A").Binary);
            // A second update replaces the image: afterwards the part holds one binary, side.png
            // of type IMAGE.
            logic.updatePartImage(new PartInfo { Name = name, Revision = "A", Image = new DataServerBinary { Name = "side.png", Binary = side } });

            THEORETICAL_PARTS stored = logic.getTheoreticalPart(id);
            // The part's GUID survives the image updates.
            Assert.Equal(guid, stored.GUID);
            THEORETICAL_BINARIES image = stored.THEORETICAL_BINARIES.Single();
            Assert.Equal(new object[] { "side.png", "IMAGE" }, new object[] { image.NAME, image.BINARY_TYPE });
            Assert.Equal(side, logic.getPartImage(name, "A").Binary);
            // The by-name list and getPartInfoList(false, ...) leave Image null, while
            // getPartInfoList(true, ...) fills it.
            Assert.Null(logic.getPartInfoListByName(name).Single().Image);
            Assert.Null(logic.getPartInfoList(false, name).Single().Image);
            // name.Substring(0, 12) is "TPD-" plus 8 hex characters. That prefix may match other
            // parts, so the row is picked by full name.
            Assert.Equal(side, logic.getPartInfoList(true, name.Substring(0, 12)).Single(p => p.Name == name).Image.Binary);
            Assert.Equal("side.png", logic.getPartListImages(name).Single().Image.Name);
            PartInfo info = logic.getPartInfoByID(id);
            Assert.Equal(new object[] { name, "A", "side.png" }, new object[] { info.Name, info.Revision, info.Image.Name });

            // Deleting by the binary's ID removes the image and leaves the part with no binaries.
            logic.deletePartImage(image.ID);
            Assert.Null(logic.getPartImage(name, "A"));
            Assert.Empty(logic.getTheoreticalPart(id).THEORETICAL_BINARIES);
        }

        [Fact]
        public void PartImageCallsRefuseEmptyNamesAndUnknownParts()
        {
            var image = new DataServerBinary { Name = "x.png", Binary = new byte[] { 1 } };
            // An empty name gives FAULT_DATASERVER_WARNING, while an unknown part gives
            // FAULT_RESOURCE_NOT_FOUND.
            Assert.Equal(DataServerFaultStatus.FAULT_DATASERVER_WARNING, Fault(() => logic.getPartImage("", "A")));
            Assert.Equal(DataServerFaultStatus.FAULT_RESOURCE_NOT_FOUND, Fault(() => logic.getPartImage(UniqueName(), "A")));
            Assert.Equal(DataServerFaultStatus.InvalidArguments, Fault(() => logic.updatePartImage(new PartInfo { Name = "", Revision = "A", Image = image })));
            Assert.Equal(DataServerFaultStatus.ComponentNotFound, Fault(() => logic.updatePartImage(new PartInfo { Name = UniqueName(), Revision = "A", Image = image })));
            Assert.Equal(DataServerFaultStatus.ComponentNotFound, Fault(() => logic.deletePartImage(long.MaxValue)));
            // getPartInfoByID throws for 0 but returns null for an unknown ID. An unknown name
            // gives a null list, not an empty one.
            Assert.Equal(DataServerFaultStatus.FAULT_DATASERVER_WARNING, Fault(() => logic.getPartInfoByID(0)));
            Assert.Null(logic.getPartInfoByID(long.MaxValue));
            Assert.Null(logic.getPartInfoListByName(UniqueName()));
        }
    }
}
