/*
 * Groups the per-chart-type parameter registers under one DPRegister and saves or loads them as
 * named object references. Each constructor builds all sub-registers through Initialize, so they
 * exist before Save or Load runs.
 */
using System;
using System.Windows;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using Net.DalbeTor.SOLLETIX.Datapage;
using DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// Owns fifteen chart parameter registers, each exposed as a property and also listed in
    /// SubRegisters.
    /// </summary>
    public class SPCParameters : DPRegister
    {
        #region Constructors

        /// <summary>
        /// Attaches to the chart report register root under DefaultKey.
        /// </summary>
        public SPCParameters()
            : base(ChartReportRegisterRoot.Current, DefaultKey)
        {
            Initialize();
        }

        /// <summary>
        /// Attaches under a caller-supplied owner and key instead of the report root.
        /// </summary>
        public SPCParameters(DPRegister owner, String key)
            : base(owner, key)
        {
            Initialize();
        }

        /// <summary>
        /// Each register key given here, such as "RunChart" or "AxisCoordinateAngle", is separate
        /// from the reference name Save and Load use, such as "RunChartParams" or
        /// "LabelAngleParams". Renaming one does not rename the other.
        /// </summary>
        private void Initialize()
        {
            // Each assignment both sets the property and adds the same instance to SubRegisters.
            // Replacing a property later through its public setter leaves the SubRegisters entry
            // pointing at the original instance.
            SubRegisters.Add(RunChartParams = new SPCRunChartParameters(this, "RunChart"));
            SubRegisters.Add(HistogramChartParams = new SPCHistogramChartParameters(this, "HistogramChart"));
            SubRegisters.Add(BarWhiskerChartParams = new SPCBarWhiskerChartParameters(this, "BarWhiskerChart"));
            SubRegisters.Add(MultiChartParams = new SPCMultiChartParameters(this, "MultiChart"));
            SubRegisters.Add(LabelAngleParams = new SPCLabelAngleParameters(this, "AxisCoordinateAngle"));
            SubRegisters.Add(ParetoChartParams = new SPCParetoChartParameters(this, "ParetoChart"));
            SubRegisters.Add(StatisticsAndCapabilityChartParams = new SPCStatisticsAndCapabilityChartParameters(this, "StatsAndCapChart"));
            SubRegisters.Add(TargetChartParams = new SPCTargetChartParameters(this, "TargetChart"));
            SubRegisters.Add(ControlChartParams = new SPCControlChartParameters(this, "ControlChart"));
            SubRegisters.Add(ColumnChartParams = new SPCColumnChartParameters(this, "ColumnChart"));
            SubRegisters.Add(QualifiedRateChartParams = new SPCQualifiedRateChartParameters(this, "QualifiedRateChart"));
            SubRegisters.Add(MultiDeviationColumnChartParams = new SPCMultiDeviationColumnChartParameters(this, "MultiDeviationColumnChart"));
            SubRegisters.Add(MeasurementDeviationChartParams = new SPCMeasurementDeviationChartParameters(this, "MeasurementDeviationChart"));
            SubRegisters.Add(MultiRunChartParams = new SPCMultiRunChartParameters(this, "MultiRunChart"));
            SubRegisters.Add(AssemblyQualifiedRateChartParams = new SPCAssemblyQualifiedRateChartParameters(this, "AssemblyQualifiedRateChart"));
        }
        #endregion Constructors

        #region Serialization

        /// <summary>
        /// Each reference name here must match the one used in Load, or saved settings will not be
        /// read back. MeasurementDeviationChartParams is registered as a sub-register and has an
        /// entry in this list.
        /// </summary>
        public override void Save(DPSerializerNode serializerNode)
        {
            // Writes each register as a named reference into the given node, in the same order
            // Load reads them.
            serializerNode.SaveObjectReference("RunChartParams", RunChartParams);
            serializerNode.SaveObjectReference("HistogramChartParams", HistogramChartParams);
            serializerNode.SaveObjectReference("BarWhiskerChartParams", BarWhiskerChartParams);
            serializerNode.SaveObjectReference("MultiChartParams", MultiChartParams);
            serializerNode.SaveObjectReference("LabelAngleParams", LabelAngleParams);
            serializerNode.SaveObjectReference("ParetoChartParams", ParetoChartParams);
            serializerNode.SaveObjectReference("StatisticsAndCapabilityChartParams", StatisticsAndCapabilityChartParams);
            serializerNode.SaveObjectReference("TargetChartParams", TargetChartParams);
            serializerNode.SaveObjectReference("ControlChartParams", ControlChartParams);
            serializerNode.SaveObjectReference("ColumnChartParams", ColumnChartParams);
            serializerNode.SaveObjectReference("QualifiedRateChartParams", QualifiedRateChartParams);
            serializerNode.SaveObjectReference("MultiDeviationColumnChartParams", MultiDeviationColumnChartParams);
            serializerNode.SaveObjectReference("MeasurementDeviationChartParams", MeasurementDeviationChartParams);
            serializerNode.SaveObjectReference("MultiRunChartParams", MultiRunChartParams);
            serializerNode.SaveObjectReference("AssemblyQualifiedRateChartParams", AssemblyQualifiedRateChartParams);

        }

        /// <summary>
        /// Reads into the existing sub-register instances created by Initialize rather than
        /// creating new ones.
        /// </summary>
        public override void Load(DPSerializerNode serializerNode)
        {
            try
            {
                DPSerializerNode subNode = serializerNode;
                // If the node's first child is named "DisplayParams", references are read from
                // that child. Otherwise they are read from the node itself, so both layouts load.
                if (serializerNode.SubSerializerNodes.Count > 0)
                {
                    if(serializerNode.SubSerializerNodes[0].NodeName == "DisplayParams")
                    {
                        subNode = serializerNode.SubSerializerNodes[0];
                    }
                }
                // Reference names must match those written in Save, or the register keeps the
                // values it already holds.
                subNode.LoadObjectReference("RunChartParams", RunChartParams);
                subNode.LoadObjectReference("HistogramChartParams", HistogramChartParams);
                subNode.LoadObjectReference("BarWhiskerChartParams", BarWhiskerChartParams);
                subNode.LoadObjectReference("MultiChartParams", MultiChartParams);
                subNode.LoadObjectReference("LabelAngleParams", LabelAngleParams);
                subNode.LoadObjectReference("ParetoChartParams", ParetoChartParams);
                subNode.LoadObjectReference("StatisticsAndCapabilityChartParams", StatisticsAndCapabilityChartParams);
                subNode.LoadObjectReference("TargetChartParams", TargetChartParams);
                subNode.LoadObjectReference("ControlChartParams", ControlChartParams);
                subNode.LoadObjectReference("ColumnChartParams", ColumnChartParams);
                subNode.LoadObjectReference("QualifiedRateChartParams", QualifiedRateChartParams);
                subNode.LoadObjectReference("MultiDeviationColumnChartParams", MultiDeviationColumnChartParams);
                subNode.LoadObjectReference("MeasurementDeviationChartParams", MeasurementDeviationChartParams);
                subNode.LoadObjectReference("MultiRunChartParams", MultiRunChartParams);
                subNode.LoadObjectReference("AssemblyQualifiedRateChartParams", AssemblyQualifiedRateChartParams);
            }
            catch (Exception ex)
            {
                // Any failure while loading is handed to ExceptionHandler instead of propagating
                // directly from this method.
                ExceptionHandler.ThrowException(ex);
            }
        }

        #endregion Serialization

        #region Properties

        /// <summary>
        /// Public setters allow replacing a register, but Save and Load then use the new instance
        /// while SubRegisters keeps the original.
        /// </summary>
        public SPCRunChartParameters RunChartParams { get; set; }

        public SPCHistogramChartParameters HistogramChartParams { get; set; }

        public SPCBarWhiskerChartParameters BarWhiskerChartParams { get; set; }

        public SPCMultiChartParameters MultiChartParams { get; set; }

        public SPCLabelAngleParameters LabelAngleParams { get; set; }

        public SPCParetoChartParameters ParetoChartParams { get; set; }

        public SPCStatisticsAndCapabilityChartParameters StatisticsAndCapabilityChartParams { get; set; }

        public SPCTargetChartParameters TargetChartParams { get; set; }
        public SPCControlChartParameters ControlChartParams { get; set; }
        public SPCColumnChartParameters ColumnChartParams { get; set; }
        public SPCQualifiedRateChartParameters QualifiedRateChartParams { get; set; }
        public SPCMultiDeviationColumnChartParameters MultiDeviationColumnChartParams { get; set; }

        /// <summary>
        /// Key "MeasurementDeviationChart" in Initialize, reference name
        /// "MeasurementDeviationChartParams" in Save and Load.
        /// </summary>
        public SPCMeasurementDeviationChartParameters MeasurementDeviationChartParams { get; set; }
        public SPCMultiRunChartParameters MultiRunChartParams { get; set; }

        /// <summary>
        /// Added last in Initialize, Save and Load alike.
        /// </summary>
        public SPCAssemblyQualifiedRateChartParameters AssemblyQualifiedRateChartParams { get; set; }

        #endregion Properties
    }

}
