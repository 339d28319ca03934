/*
 * Checks two exporters against rows stored through ImportPath.AddData. The planner exporter turns
 * the master theoretical part of an imported PCDMIS sample into an inspection plan. The CoreView
 * exporter turns an imported cycle and its theoretical part into a result file, which is
 * serialised and parsed back. Each test tags its sample with a fresh NewTag value so that stored
 * names stay unique in the shared database.
 */
using System;
using System.Linq;
using CoreViewData.ResultFile;
using DataServerDataContracts.Planner;
using MeasuredPartsDomain;
using RenvatecDataExporter;
using TheoreticalPartsDomain;
using Xunit;

namespace RenvatecDataImporter.Tests
{
    /// <summary>
    /// The planner export of a stored theoretical part (as Legacy's LegacyHelper runs it) and the
    /// result file of a stored cycle.
    /// </summary>
    public class ExportTests
    {
        /// <summary>
        /// Reads back the measured parts that ImportPath.AddData stores; xUnit builds a new
        /// instance of the class, and so of this field, for each fact.
        /// </summary>
        private readonly MeasuredPartsBusinessLogic measured = new MeasuredPartsBusinessLogic("Oracle");

        [Fact]
        public void PlannerExportListsTheFeaturesAndDimensionsOfATheoreticalPart()
        {
            string tag = ImportPath.NewTag();
            MEASURED_PARTS part = measured.getMeasuredPart(ImportPath.AddData(ImportPath.Sample("pcdmis.xml", tag)));

            // The exporter is given the id of the master theoretical part, not the measured part,
            // so the plan is built from the stored nominal features.
            InspectionPlan plan = new RenvatecPlannerExporter(ImportPath.Options, part.MASTER_THEO_PARTS_ID.Value).convert();

            Assert.Equal("PCD-BRACKET-" + tag, plan.planHeader.partName);
            Feature circle = plan.planList.features.Single(f => f.id == "CIR1");
            Assert.Equal("circle", circle.type);
            Assert.Equal(10d, circle.point.x);
            Assert.Equal("vectorpoint", plan.planList.features.Single(f => f.id == "PNT1").type);
            // featureId is a sequence: the dimension PNT1_X refers back to exactly one feature,
            // PNT1.
            Assert.Equal(new[] { "PNT1" }, plan.planList.dimensions.Single(d => d.id == "PNT1_X").featureId);
            Assert.Contains("<feature id=\"CIR1\" type=\"circle\">", plan.CreateInspectionPlan());
        }

        [Fact]
        public void ResultFileOfAStoredCycleIsWrittenAndReadBack()
        {
            string tag = ImportPath.NewTag();
            MEASURED_PARTS part = measured.getMeasuredPart(ImportPath.AddData(ImportPath.Sample("coreview.xml", tag)));
            THEORETICAL_PARTS theoreticalPart = new TheoreticalPartsBusinessLogic("Oracle").getTheoreticalPart(part.THEORETICAL_PARTS_ID.Value);

            ResultFile result = new RenvatecCoreViewExporter(ImportPath.Options, part, theoreticalPart).convert();
            string xml = result.Serialize();
            Assert.Contains("encoding=\"utf-8\"", xml);
            var readBack = new ResultFile();
            readBack.DeSerialize(xml);
            // After the round trip the feature list of the result file is empty, while the cycle
            // information in the header survives.
            Assert.Empty(readBack.featureInformation.features);
            Assert.NotNull(readBack.resultHeader.measurementInformation.cycleInformation);

            // An attribute outside the result file's header ends the conversion.
            part.MEASURED_PART_ATTRIBUTES.Add(new MEASURED_PART_ATTRIBUTES { PART_ATTRIBUTE_NAME = "Operator", VALUE = "Miller" });
            // part is the object read back from the database and changed only in memory; the new
            // exporter sees the added attribute without anything being stored.
            var error = Assert.Throws<Exception>(() => new RenvatecCoreViewExporter(ImportPath.Options, part, theoreticalPart).convert());
            Assert.Equal("Unknown data element Operator", error.Message);
        }
    }
}
