/*
 * Builds theoretical part graphs in memory, sends them through the WCF client, and checks the
 * stored result through the service or by counting rows in the database. TheoreticalPart shares
 * each feature-dimension link object among three lists, and the round trip must yield exactly one
 * link per pair. RowsOf sums the row counts of several tables for one parent ID. The tests check
 * link naming, that an unchanged part sent back through update keeps its children and source, and
 * that every delete path leaves no child rows.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using DataServerDataContracts;
using Legacy.CoreView;
using MeasuredPartsDomain;
using MySqlConnector;
using TheoreticalPartsDomain;
using Xunit;

namespace HostService.Tests
{
    /// <summary>Theoretical and measured parts with their features, dimensions and links, sent, updated and deleted over WCF.</summary>
    public partial class HostServiceTests
    {
        // Features H1, H2 (a characteristic with a point each) and dimensions H1_DIA, H2_DIA (a limit each),
        // each link in the lists of its feature, its dimension and the part.
        private THEORETICAL_PARTS TheoreticalPart()
        {
            // Every child list is created here because the loop and the attribute below add to
            // them.
            var part = new THEORETICAL_PARTS { NAME = "TP-" + tag, REVISION = "A", THEORETICAL_FEATURES = new List<THEORETICAL_FEATURES>(), THEORETICAL_DIMENSIONS = new List<THEORETICAL_DIMENSIONS>(),
                THEORETICAL_FEATURE_DIMENSIONS = new List<THEORETICAL_FEATURE_DIMENSIONS>(), THEORETICAL_PART_ATTRIBUTES = new List<THEORETICAL_PART_ATTRIBUTES>() };
            // Two passes, i = 1 and 2, give H1 and H2 with H1_DIA and H2_DIA. X = i gives the
            // points 1 and 2, which the update test checks for later.
            for (int i = 1; i <= 2; i++)
            {
                var feature = new THEORETICAL_FEATURES { NAME = "H" + i, FEATURE_TYPE = "Circle", CRITICAL = 'N', THEORETICAL_FEATURE_DIMENSIONS = new List<THEORETICAL_FEATURE_DIMENSIONS>(),
                    CHARACTERISTICS = new List<TheoreticalPartsDomain.CHARACTERISTICS> { new TheoreticalPartsDomain.CHARACTERISTICS { NAME = "Center", POINT3_VALUES = new TheoreticalPartsDomain.POINT3_VALUES { X = i, Y = 2, Z = 3 } } } };
                // One limit per dimension, with deltas of -0.1 and +0.1 around the nominal 8.
                var dimension = new THEORETICAL_DIMENSIONS { NAME = "H" + i + "_DIA", DIMENSION_TYPE = "Diameter", CRITICAL = 'N', NOMINAL_VALUE = 8,
                    THEORETICAL_LIMITS = new List<THEORETICAL_LIMITS> { new THEORETICAL_LIMITS { LIMIT_TYPE = "Tolerance", LOWER_DELTA = -0.1m, UPPER_DELTA = 0.1m } },
                    THEORETICAL_FEATURE_DIMENSIONS = new List<THEORETICAL_FEATURE_DIMENSIONS>() };
                // The link has no IDs set. It ties its feature and dimension only by being the
                // same object in the feature's list, the dimension's list and the part's list.
                var link = new THEORETICAL_FEATURE_DIMENSIONS();
                feature.THEORETICAL_FEATURE_DIMENSIONS.Add(link);
                dimension.THEORETICAL_FEATURE_DIMENSIONS.Add(link);
                part.THEORETICAL_FEATURE_DIMENSIONS.Add(link);
                part.THEORETICAL_FEATURES.Add(feature);
                part.THEORETICAL_DIMENSIONS.Add(dimension);
            }
            part.THEORETICAL_PART_ATTRIBUTES.Add(new THEORETICAL_PART_ATTRIBUTES { PART_ATTRIBUTE_NAME = "Operator", VALUE = "Ann", ATTRIBUTE_TYPE = "General" });
            return part;
        }

        private static long RowsOf(string column, long id, params string[] tables)
        {
            // Opens the configured connection with MySqlConnector and counts rows directly,
            // bypassing the service, so rows the service no longer returns are still seen.
            using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["Oracle"].ConnectionString))
            {
                connection.Open();
                // Adds up count(*) over each table for the same column and ID. For example, two
                // tables holding 2 and 0 matching rows give 2.
                return tables.Sum(table =>
                {
                    // The table and column come from the fixed names the callers pass, and the ID
                    // is bound as @id.
                    var command = new MySqlCommand("select count(*) from " + table + " where " + column + " = @id", connection);
                    command.Parameters.AddWithValue("@id", id);
                    // MySQL returns count(*) as a 64-bit integer, so it unboxes to long.
                    return (long)command.ExecuteScalar();
                });
            }
        }

        [Fact]
        public void TheoreticalLinksNameTheirFeatures()
        {
            using (Start())
            {
                var client = Client();
                // Reading back by the returned ID gives the server-assigned IDs of the features,
                // dimensions and links.
                THEORETICAL_PARTS part = client.getTheoreticalData(client.addTheoreticalData(TheoreticalPart()));

                // Each link becomes "feature:dimension" by matching its two foreign keys against
                // the part's own lists. Single fails on a missing or repeated ID, and sorting
                // makes the order of the links irrelevant.
                Assert.Equal(new[] { "H1:H1_DIA", "H2:H2_DIA" }, part.THEORETICAL_FEATURE_DIMENSIONS.Select(l => part.THEORETICAL_FEATURES.Single(f => f.ID == l.THEORETICAL_FEATURES_ID).NAME
                    + ":" + part.THEORETICAL_DIMENSIONS.Single(d => d.ID == l.THEORETICAL_DIMENSIONS_ID).NAME).OrderBy(n => n));
            }
        }

        [Fact]
        public void PartsSentBackThroughUpdateKeepTheirChildrenAndSource()
        {
            using (Start())
            {
                var client = Client();
                long theoreticalId = client.addTheoreticalData(TheoreticalPart());
                // The part fetched from the server is sent back unchanged, and the later reads
                // check that nothing was lost or duplicated.
                client.updateTheoreticalData(client.getTheoreticalData(theoreticalId));
                long measuredId = client.addData(CoreViewCycle());
                // A JSON-VOD binary is added before the update; binaryDataExists at the end shows
                // binary data is still found for the part and revision.
                client.addMeasuredBinary(measuredId, new byte[] { 1 }, "frame-1", "JSON-VOD");
                MEASURED_PARTS part = client.getMeasuredData(measuredId);
                client.updateMeasuredData(part);

                // Both X values, 1 and 2 from TheoreticalPart, are still present, each under a
                // single characteristic.
                Assert.Equal(new[] { 1m, 2m }, client.getTheoreticalData(theoreticalId).THEORETICAL_FEATURES.Select(f => f.CHARACTERISTICS.Single().POINT3_VALUES.X).OrderBy(x => x));
                MEASURED_PARTS stored = client.getMeasuredData(measuredId);
                Assert.Equal(part.MEASURED_PART_ATTRIBUTES.Count, stored.MEASURED_PART_ATTRIBUTES.Count);
                Assert.Equal(part.MEASURED_FEATURE_DIMENSIONS.Count, stored.MEASURED_FEATURE_DIMENSIONS.Count);
                Assert.Equal(part.MEASURED_FEATURES.Single().CHARACTERISTICS.Count, stored.MEASURED_FEATURES.Single().CHARACTERISTICS.Count);
                // The source keeps its ID through the update.
                Assert.Equal(part.SOURCES.ID, stored.SOURCES.ID);
                Assert.True(client.binaryDataExists("CV-BRACKET-" + tag, "A", "JSON-VOD"));
            }
        }

        [Fact]
        public void DeletedPartsLeaveNoChildRows()
        {
            using (Start())
            {
                var client = Client();
                // The part is read back before deletion so that its feature and dimension IDs are
                // still known when leftover rows are counted.
                THEORETICAL_PARTS theoretical = client.getTheoreticalData(client.addTheoreticalData(TheoreticalPart()));
                client.deleteTheoreticalData(theoretical.ID);
                // A measured part with an attached binary, deleted directly by its ID.
                MEASURED_PARTS deleted = client.getMeasuredData(client.addData(CoreViewCycle()));
                client.addMeasuredBinary(deleted.ID, new byte[] { 1 }, "frame-1", "JSON-VOD");
                client.deleteMeasuredData(deleted.ID);
                MEASURED_PARTS cycle = client.getMeasuredData(client.addData(CoreViewCycle()));
                StatusInformation status;
                // The third cycle is deleted through deleteMeasurementCycle, using the features of
                // the tagged cell's last cycle.
                Assert.Equal(0, client.deleteMeasurementCycle(client.getFeatures(client.getCycleLast("CELL-1-" + tag, out status), out status)).errorStatus);

                // The total covers the part-level tables plus the characteristics of each feature
                // and the limits of each dimension, so a leftover row in any of them makes it
                // non-zero.
                Assert.Equal(0, RowsOf("THEORETICAL_PARTS_ID", theoretical.ID, "THEORETICAL_FEATURES", "THEORETICAL_DIMENSIONS", "THEORETICAL_FEATURE_DIMENSIONS", "THEORETICAL_PART_ATTRIBUTES")
                    + theoretical.THEORETICAL_FEATURES.Sum(f => RowsOf("THEORETICAL_FEATURES_ID", f.ID, "CHARACTERISTICS"))
                    + theoretical.THEORETICAL_DIMENSIONS.Sum(d => RowsOf("THEORETICAL_DIMENSIONS_ID", d.ID, "THEORETICAL_LIMITS")));
                // Both the directly deleted part and the cycle are checked, including binaries,
                // static statistics and the characteristics of each measured feature.
                Assert.All(new[] { deleted, cycle }, part => Assert.Equal(0, RowsOf("MEASURED_PARTS_ID", part.ID, "MEASURED_FEATURES", "MEASURED_DIMENSIONS",
                    "MEASURED_FEATURE_DIMENSIONS", "MEASURED_PART_ATTRIBUTES", "MEASURED_BINARIES", "STATIC_STATISTICS")
                    + part.MEASURED_FEATURES.Sum(f => RowsOf("MEASURED_FEATURES_ID", f.ID, "CHARACTERISTICS"))));
            }
        }
    }
}
