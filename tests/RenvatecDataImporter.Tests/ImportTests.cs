/*
 * Imports one tagged sample per recognised format through ImportPath.AddData, reads the stored
 * rows back by id and checks names, features, characteristics, dimensions, statistics and the
 * linked master theoretical part. Further tests cover several cases: native serialised parts, a
 * CoreView cycle streamed as Start, Add and End pieces, a duplicate refused with ItemExists, and
 * inputs rejected by format detection, by XML parsing or by the translator. The helpers at the end
 * build the streamed pieces by swapping the FeaturesList of the CoreView sample.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using DataServerCommon;
using DataServerDataContracts;
using MeasuredPartsDomain;
using TheoreticalPartsDomain;
using Xunit;

namespace RenvatecDataImporter.Tests
{
    /// <summary>
    /// One measurement per format that the analyzer recognises, stored in the database through
    /// the path of the service's addData, and the streamed import.
    /// </summary>
    public class ImportTests
    {
        /// <summary>
        /// Rows stay in the database between tests and runs, which is why every stored sample
        /// carries a fresh tag.
        /// </summary>
        private readonly MeasuredPartsBusinessLogic measured = new MeasuredPartsBusinessLogic("Oracle");
        private readonly TheoreticalPartsBusinessLogic theoretical = new TheoreticalPartsBusinessLogic("Oracle");

        [Fact]
        public void CoreViewMeasurementIsStoredWithItsMasterTheoreticalPart()
        {
            string tag = ImportPath.NewTag();
            MEASURED_PARTS part = measured.getMeasuredPart(ImportPath.AddData(ImportPath.Sample("coreview.xml", tag)));

            Assert.Equal("CV-BRACKET-" + tag, part.NAME);
            Assert.Equal("CV-0001-" + tag, part.SERIAL_NUMBER);
            // A single CoreView file imported with Full is a complete cycle, so it is stored with
            // Y.
            Assert.Equal('Y', part.CYCLE_COMPLETE);
            // DATE_TIME is compared as a DateTime without an offset, while the Rules Manager Time
            // attribute keeps its offset as text.
            Assert.Equal(new DateTime(2024, 3, 1, 9, 0, 0), part.DATE_TIME);
            Assert.Equal("2024-03-01T09:00:05+00:00", part.MEASURED_PART_ATTRIBUTES.Single(a => a.PART_ATTRIBUTE_NAME == "Rules Manager Time").VALUE);
            MEASURED_FEATURES hole = part.MEASURED_FEATURES.Single();
            Assert.Equal("Circle", hole.FEATURE_TYPE);
            // Doubles are compared to 6 decimal places, so rounding in storage does not fail the
            // check.
            Assert.Equal(8.02, hole.CHARACTERISTICS.Single(c => c.NAME == "Diameter").DOUBLE_VALUE.Value, 6);
            Assert.Equal(0.02m, part.MEASURED_DIMENSIONS.Single().DEVIATION);
            Assert.Equal("Ok", part.STATIC_STATISTICS.Single().STATUS);

            THEORETICAL_PARTS master = theoretical.getTheoreticalPart(part.THEORETICAL_PARTS_ID.Value);
            // For the first import of a part, the theoretical part and the master are the same
            // row.
            Assert.Equal(part.THEORETICAL_PARTS_ID, part.MASTER_THEO_PARTS_ID);
            Assert.Equal('Y', master.MASTER);
            Assert.Equal("H1_DIA", master.THEORETICAL_FEATURE_DIMENSIONS.Single().THEORETICAL_DIMENSIONS.NAME);
        }

        [Fact]
        public void PcdmisMeasurementIsStoredAndASecondOneLinksToTheSameMaster()
        {
            string tag = ImportPath.NewTag();
            DataInfo first = ImportPath.Sample("pcdmis.xml", tag);
            Assert.Equal(DataFormat.PCDMIS, new RenvatecDataFormatAnalyzer().getDataFormat(first));
            MEASURED_PARTS part = measured.getMeasuredPart(ImportPath.AddData(first));

            Assert.Equal("CMM-1", part.LOCATION);
            Assert.Equal("PCDMIS", part.SOURCES.MEASUREMENT_SOURCE);
            Assert.Equal("Miller", part.MEASURED_PART_ATTRIBUTES.Single(a => a.PART_ATTRIBUTE_NAME == "OPERATOR").VALUE);
            MEASURED_FEATURES point = part.MEASURED_FEATURES.Single(f => f.NAME == "PNT1");
            Assert.Equal("Point", point.FEATURE_TYPE);
            // POINT3_VALUES are decimals, so this uses the decimal overload with 6 places, unlike
            // the double Diameter above.
            Assert.Equal(50.3m, point.CHARACTERISTICS.Single(c => c.NAME == "Point").POINT3_VALUES.X, 6);
            Assert.Equal(0.3m, part.MEASURED_DIMENSIONS.Single(d => d.NAME == "PNT1_X").DEVIATION.Value, 6);
            // The PCDMIS sample links its measured features and dimensions through two
            // feature-dimension rows.
            Assert.Equal(2, part.MEASURED_FEATURE_DIMENSIONS.Count);
            THEORETICAL_PARTS master = theoretical.getTheoreticalPart(part.MASTER_THEO_PARTS_ID.Value);
            Assert.Equal(10m, master.THEORETICAL_FEATURES.Single(f => f.NAME == "CIR1").CHARACTERISTICS.Single(c => c.NAME == "CenterPoint").POINT3_VALUES.X, 6);
            Assert.Equal(0.05m, master.THEORETICAL_DIMENSIONS.Single(d => d.NAME == "CIR1_DIA").UPPER_TOLERANCE);

            // The same part measured again: no new master, the measurement links to the stored one.
            DataInfo second = ImportPath.Sample("pcdmis.xml", tag);
            // Only the serial number changes, from PCD-0001-tag to PCD-0002-tag; the part name
            // stays the same, and the assertions below expect the second import to reuse the
            // stored master rather than add one.
            second.Data = second.Data.ToString().Replace("PCD-0001-" + tag, "PCD-0002-" + tag);
            MEASURED_PARTS again = measured.getMeasuredPart(ImportPath.AddData(second));
            Assert.Equal(part.MASTER_THEO_PARTS_ID, again.MASTER_THEO_PARTS_ID);
            Assert.Equal(part.MASTER_THEO_PARTS_ID, again.THEORETICAL_PARTS_ID);
        }

        [Fact]
        public void XStats11MeasurementIsStored()
        {
            string tag = ImportPath.NewTag();
            MEASURED_PARTS part = measured.getMeasuredPart(ImportPath.AddData(ImportPath.Sample("xstats11.xml", tag)));

            Assert.Equal("XS-DOOR-" + tag, part.NAME);
            Assert.Equal("LINE-3", part.LOCATION);
            Assert.Equal("XStats", part.SOURCES.MEASUREMENT_SOURCE);
            MEASURED_FEATURES slot = part.MEASURED_FEATURES.Single();
            Assert.Equal("Slot", slot.FEATURE_TYPE);
            // Length is a double characteristic and Direction a decimal vector, so each is
            // compared with the overload matching its type.
            Assert.Equal(20.1, slot.CHARACTERISTICS.Single(c => c.NAME == "Length").DOUBLE_VALUE.Value, 6);
            Assert.Equal(1m, slot.CHARACTERISTICS.Single(c => c.NAME == "Direction").VECTOR3_VALUES.I, 6);
            Assert.Equal("B", theoretical.getTheoreticalPart(part.THEORETICAL_PARTS_ID.Value).REVISION);
        }

        [Fact]
        public void NativeMeasuredAndTheoreticalPartsAreStoredAsTheyAre()
        {
            string tag = ImportPath.NewTag();
            // Translated directly instead of through AddData, so nothing is stored yet;
            // serializeToDisk writes the translated part to a temporary file.
            var translator = new RenvatecXStats11Translator(ImportPath.Sample("xstats11.xml", tag), DataFormat.XStats11.ToString());
            translator.loadMeasuredData();
            translator.translate(ImportPath.Options, StreamingMode.Full);
            string file = Path.GetTempFileName();
            translator.serializeToDisk(file);
            // The DataInfo carries only the file text, with no name or extension, so the analyzer
            // has to recognise a native measured part from the content.
            MEASURED_PARTS part = measured.getMeasuredPart(ImportPath.AddData(new DataInfo { Data = File.ReadAllText(file) }));
            File.Delete(file);
            Assert.Equal("XS-0001-" + tag, part.SERIAL_NUMBER);
            Assert.Equal("SLOT1", part.MEASURED_FEATURES.Single().NAME);

            var xml = new MemoryStream();
            // Child collections are set to empty lists; the part is written with
            // DataContractSerializer and sent as UTF-8 text, which AddData routes to its
            // DataServerTheoreticalPart branch.
            new DataContractSerializer(typeof(THEORETICAL_PARTS)).WriteObject(xml, new THEORETICAL_PARTS
            {
                NAME = "NATIVE-" + tag, REVISION = "A", MASTER = 'Y',
                THEORETICAL_FEATURES = new List<THEORETICAL_FEATURES>(), THEORETICAL_DIMENSIONS = new List<THEORETICAL_DIMENSIONS>(),
                THEORETICAL_FEATURE_DIMENSIONS = new List<THEORETICAL_FEATURE_DIMENSIONS>()
            });
            // The returned id is a theoretical part id, so it is looked up through the theoretical
            // logic.
            long theoreticalId = ImportPath.AddData(new DataInfo { Data = Encoding.UTF8.GetString(xml.ToArray()) });
            Assert.Equal("NATIVE-" + tag, theoretical.getTheoreticalPart(theoreticalId).NAME);
        }

        [Fact]
        public void StreamedCoreViewCycleIsOnePartCompletedByTheEnd()
        {
            string tag = ImportPath.NewTag();
            DataInfo start = ImportPath.Sample("coreview.xml", tag);
            DataInfo add = ImportPath.Sample("coreview.xml", tag);
            // The Add piece carries only the surface point P1 in place of the sample's features.
            add.Data = ReplaceFeatures(add.Data.ToString(), SurfacePoint);
            DataInfo end = ImportPath.Sample("coreview.xml", tag);
            // The End piece carries no features but adds the user attributes just before the
            // closing root element.
            end.Data = ReplaceFeatures(end.Data.ToString(), "").Replace("</ResultFile>", UserAttributes + "</ResultFile>");

            // Start inserts the part with CYCLE_COMPLETE N; Add and End update that row and hand
            // back the same id.
            long id = ImportPath.AddData(start, StreamingMode.Start);
            Assert.Equal('N', measured.getMeasuredPart(id).CYCLE_COMPLETE);
            Assert.Equal(id, ImportPath.AddData(add, StreamingMode.Add));
            Assert.Equal(id, ImportPath.AddData(end, StreamingMode.End));

            MEASURED_PARTS part = measured.getMeasuredPart(id);
            Assert.Equal('Y', part.CYCLE_COMPLETE);
            // H1 comes from the Start piece and P1 from the Add piece; the names are sorted so the
            // storage order does not matter.
            Assert.Equal(new[] { "H1", "P1" }, part.MEASURED_FEATURES.Select(f => f.NAME).OrderBy(n => n));
            Assert.Equal("Miller", part.MEASURED_PART_ATTRIBUTES.Single(a => a.ATTRIBUTE_TYPE == "UserAttributesGeneral").VALUE);
            Assert.Equal("Bracket", part.MEASURED_PART_ATTRIBUTES.Single(a => a.PART_ATTRIBUTE_NAME == "ProjectName").VALUE);
            // The master holds both features seen across the cycle, H1 and P1, so it has two
            // theoretical features.
            Assert.Equal(2, theoretical.getTheoreticalPart(part.MASTER_THEO_PARTS_ID.Value).THEORETICAL_FEATURES.Count);
        }

        [Fact]
        public void AStoredMeasurementIsRefusedAsExisting()
        {
            string tag = ImportPath.NewTag();
            // The same tag gives the same part name and serial number, so the second import of
            // identical data is refused.
            ImportPath.AddData(ImportPath.Sample("xstats11.xml", tag));
            var refused = Assert.Throws<DataServerException>(() => ImportPath.AddData(ImportPath.Sample("xstats11.xml", tag)));
            Assert.Equal(DataServerFaultStatus.ItemExists, refused.status);
        }

        [Fact]
        public void DataOfNoKnownFormatIsRejected()
        {
            // Well-formed XML of no known format reaches the Unknown branch of AddData.
            var unknown = Assert.Throws<DataServerException>(() => ImportPath.AddData(new DataInfo { Data = "<Report><Value>1</Value></Report>" }));
            Assert.Equal(DataServerFaultStatus.DataServerInvalidParameter, unknown.status);
            // Null data also ends in a DataServerException, not in a null reference error.
            Assert.Throws<DataServerException>(() => ImportPath.AddData(new DataInfo { Data = null }));

            // A PCDMIS routine against its schema: a header without a serial number is no PCDMIS data.
            DataInfo invalid = ImportPath.Sample("pcdmis.xml", ImportPath.NewTag());
            // The pattern removes every SerialNumber attribute together with its quoted value,
            // whatever that value is.
            invalid.Data = Regex.Replace(invalid.Data.ToString(), "SerialNumber=\"[^\"]*\"", "");
            Assert.Equal(DataFormat.Unknown, new RenvatecDataFormatAnalyzer().getDataFormat(invalid));
        }

        [Fact]
        public void MalformedDataIsRejectedBeforeAnythingIsStored()
        {
            // Truncated XML already fails during format detection, so the error is an XmlException
            // rather than a DataServerException.
            Assert.Throws<XmlException>(() => ImportPath.AddData(new DataInfo { Data = "<ResultFile><ResultHeader>" }));
            // DMO and Q-DAS files are not XML; the analyzer cannot read them.
            Assert.Throws<XmlException>(() => ImportPath.AddData(ImportPath.Sample("dmo.dmo", "x")));
            Assert.Throws<XmlException>(() => ImportPath.AddData(ImportPath.Sample("qdas.dfq", "x")));

            // A CoreView file whose feature type the translator does not know.
            DataInfo badFeature = ImportPath.Sample("coreview.xml", ImportPath.NewTag());
            badFeature.Data = badFeature.Data.ToString().Replace("<Type>RoundHole</Type>", "<Type>Ellipse</Type>");
            // Format detection succeeds here; the plain Exception comes from translating the
            // feature, and its message names the unknown type.
            var error = Assert.Throws<Exception>(() => ImportPath.AddData(badFeature));
            Assert.Contains("Ellipse", error.Message);
        }

        private static string ReplaceFeatures(string xml, string features)
        {
            // Singleline lets the dot cross newlines, and the greedy pattern spans from the first
            // opening tag to the last closing tag, so the whole feature list is replaced.
            return Regex.Replace(xml, "<FeaturesList>.*</FeaturesList>", "<FeaturesList>" + features + "</FeaturesList>", RegexOptions.Singleline);
        }

        /// <summary>
        /// One out-of-tolerance surface point P1: an actual X of 50.6 against a nominal 50 gives a
        /// deviation of 0.6, beyond the 0.5 tolerance but inside the 2 rejection limit.
        /// </summary>
        private const string SurfacePoint =
            "<Feature i:type=\"SurfacePoint\"><Type>SurfacePoint</Type><ID>2</ID><Name>P1</Name><Status>OutOfTolerance</Status><Location>Top</Location>" +
            "<Dimensions><Dimension><Type>Deviation</Type><ID>2</ID><Name>P1_DEV</Name><Status>OutOfTolerance</Status><Deviation>0.6</Deviation><Limits>" +
            "<Tolerance><UpperDelta>0.5</UpperDelta><LowerDelta>-0.5</LowerDelta></Tolerance><Trending><UpperDelta>0.4</UpperDelta><LowerDelta>-0.4</LowerDelta></Trending>" +
            "<Rejected><UpperDelta>2</UpperDelta><LowerDelta>-2</LowerDelta></Rejected></Limits></Dimension></Dimensions>" +
            "<Point><Type>Surface</Type><Nominal><Point><X>50</X><Y>0</Y><Z>5</Z></Point><Normal><I>1</I><J>0</J><K>0</K></Normal></Nominal>" +
            "<Actual><Point><X>50.6</X><Y>0</Y><Z>5</Z></Point><Normal><I>1</I><J>0</J><K>0</K></Normal></Actual></Point></Feature>";

        /// <summary>
        /// A general user attribute with the key Operator; the streaming test expects it stored
        /// with ATTRIBUTE_TYPE UserAttributesGeneral.
        /// </summary>
        private const string UserAttributes =
            "<UserAttributes><UserAttributesGeneral><UserAttribute><Key>Operator</Key><Value>Miller</Value></UserAttribute></UserAttributesGeneral></UserAttributes>";
    }
}
