// The calculation settings of the SPC charts (namespace DBHandler): control-chart kinds,
// subgroups, control-rule tests, capability thresholds and the trace names that mean serial
// number, CNC and process. Each is a register of registry values under "Calculations".
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.DBHandler
{
    public class SPCCalculationParameters : DPRegister
    {
        /// <summary>
        /// Cache behind Current. It stays null until Current is first read.
        /// </summary>
        private static SPCCalculationParameters _current;
        public static SPCCalculationParameters Current
        {
            get
            {
                // Built once, on the first read, under CalculationsRegisterRoot.Current with the
                // key "SPC". Later reads return the same instance, because that root is read only
                // at this moment.
                if (_current == null) _current = new SPCCalculationParameters(CalculationsRegisterRoot.Current, "SPC");
                return _current;
            }
        }

        /// <summary>
        /// Leaves all four sub-register properties null. Only the two-argument constructor creates
        /// them.
        /// </summary>
        public SPCCalculationParameters() { }

        public SPCCalculationParameters(DPRegister owner, string key) : base(owner, key)
        {
            // Each child gets this register as owner plus its own key, and the same object is
            // stored both in the property and in SubRegisters. The four keys are "ControlCharts",
            // "Subgroup", "ControlTests" and "CapabilityThreshold".
            SubRegisters.Add(ControlChartsParams = new SPCControlChartParameters(this, "ControlCharts"));
            SubRegisters.Add(SubgroupParams = new SPCSubgroupParameters(this, "Subgroup"));
            SubRegisters.Add(ControlTestParams = new SPCControlTestsParameters(this, "ControlTests"));
            SubRegisters.Add(CapabilityThresholdParams = new SPCCapabilityThresholdParameters(this, "CapabilityThreshold"));
        }

        /// <summary>
        /// The private setters mean these four are assigned only by the constructor above and are
        /// read-only to callers.
        /// </summary>
        public SPCControlChartParameters ControlChartsParams { get; private set; }
        public SPCSubgroupParameters SubgroupParams { get; private set; }
        public SPCControlTestsParameters ControlTestParams { get; private set; }
        public SPCCapabilityThresholdParameters CapabilityThresholdParams { get; private set; }
    }

    public class SPCControlChartParameters : DPRegister
    {
        /// <summary>
        /// Sets no values here, so the four Reg properties stay null after this constructor.
        /// </summary>
        public SPCControlChartParameters() { }

        public SPCControlChartParameters(DPRegister owner, string key) : base(owner, key)
        {
            // Each RegistryValue is built with this register, its key and a default, then added to
            // Values. By default the individual chart is XR and the subgroup chart XTildeR;
            // tolerances are displayed and zones are not.
            Values.Add(RegIndChartType = new RegistryValue<INDChartType>(this, "IndChartType", INDChartType.XR));
            Values.Add(RegSubChartType = new RegistryValue<SUBChartType>(this, "SubChartType", SUBChartType.XTildeR));
            Values.Add(RegDisplayTolerance = new RegistryValue<bool>(this, "DisplayTolerance", true));
            Values.Add(RegDisplayZones = new RegistryValue<bool>(this, "DisplayZones", false));
        }

        public RegistryValue<INDChartType> RegIndChartType { get; private set; }
        public RegistryValue<SUBChartType> RegSubChartType { get; private set; }
        public RegistryValue<bool> RegDisplayTolerance { get; private set; }
        public RegistryValue<bool> RegDisplayZones { get; private set; }
    }

    public class SPCSubgroupParameters : DPRegister
    {
        /// <summary>
        /// No values are created here, so RegSubgroupSize, RegMinSubgroups and RegMaxSubgroups stay
        /// null.
        /// </summary>
        public SPCSubgroupParameters() { }

        public SPCSubgroupParameters(DPRegister owner, string key) : base(owner, key)
        {
            // Defaults are a subgroup size of 5, a minimum of 5 and a maximum of 25 subgroups.
            // Nothing here keeps the minimum at or below the maximum.
            Values.Add(RegSubgroupSize = new RegistryValue<int>(this, "SubgroupSize", 5));
            Values.Add(RegMinSubgroups = new RegistryValue<int>(this, "MinSubgroups", 5));
            Values.Add(RegMaxSubgroups = new RegistryValue<int>(this, "MaxSubgroups", 25));
        }

        public RegistryValue<int> RegSubgroupSize { get; private set; }
        public RegistryValue<int> RegMinSubgroups { get; private set; }
        public RegistryValue<int> RegMaxSubgroups { get; private set; }
    }

    /// <summary>
    /// The control-rule tests: bit i of RegMaskInd / RegMaskSub enables test i on the individual /
    /// subgroup charts; the numbers are the run lengths and percentages of the rules; Test0..Test8
    /// are the texts noted on the points that fail them.
    /// </summary>
    public class SPCControlTestsParameters : DPRegister
    {
        /// <summary>
        /// Leaves every Reg property null, so reading Test1 to Test8 after this constructor would
        /// dereference null.
        /// </summary>
        public SPCControlTestsParameters() { }

        public SPCControlTestsParameters(DPRegister owner, string key) : base(owner, key)
        {
            // 0x3FF is binary 11 1111 1111, the low ten bits. So both masks start with bits 0
            // through 9 set, and every test numbered 0 to 9 is enabled.
            Values.Add(RegMaskInd = new RegistryValue<int>(this, "MaskInd", 0x3FF));
            Values.Add(RegMaskSub = new RegistryValue<int>(this, "MaskSub", 0x3FF));
            Values.Add(RegT0 = new RegistryValue<int>(this, "T0", 1));
            // RegT1 with RegOf1, and RegT2 with RegOf2, are the "m of n" pairs formatted into
            // Test1 and Test2. Their defaults are 2 of 3 and 4 of 5.
            Values.Add(RegT1 = new RegistryValue<int>(this, "T1", 2));
            Values.Add(RegOf1 = new RegistryValue<int>(this, "Of1", 3));
            Values.Add(RegT2 = new RegistryValue<int>(this, "T2", 4));
            Values.Add(RegOf2 = new RegistryValue<int>(this, "Of2", 5));
            // These are the run lengths used in the Test3 to Test6 texts: 8, 15, 8 and 6.
            Values.Add(RegT3 = new RegistryValue<int>(this, "T3", 8));
            Values.Add(RegT4 = new RegistryValue<int>(this, "T4", 15));
            Values.Add(RegT5 = new RegistryValue<int>(this, "T5", 8));
            Values.Add(RegT6 = new RegistryValue<int>(this, "T6", 6));
            // RegT7 and RegT8 hold percentages, hence double. They default to 40.0 and 90.0.
            Values.Add(RegT7 = new RegistryValue<double>(this, "T7", 40.0));
            Values.Add(RegT8 = new RegistryValue<double>(this, "T8", 90.0));
        }

        public RegistryValue<int> RegMaskInd { get; private set; }
        public RegistryValue<int> RegMaskSub { get; private set; }
        public RegistryValue<int> RegT0 { get; private set; }
        public RegistryValue<int> RegT1 { get; private set; }
        public RegistryValue<int> RegOf1 { get; private set; }
        public RegistryValue<int> RegT2 { get; private set; }
        public RegistryValue<int> RegOf2 { get; private set; }
        public RegistryValue<int> RegT3 { get; private set; }
        public RegistryValue<int> RegT4 { get; private set; }
        public RegistryValue<int> RegT5 { get; private set; }
        public RegistryValue<int> RegT6 { get; private set; }
        public RegistryValue<double> RegT7 { get; private set; }
        public RegistryValue<double> RegT8 { get; private set; }

        /// <summary>
        /// Test0 is fixed text. The other texts are formatted anew on every read, so they show the
        /// values current at that moment.
        /// </summary>
        public string Test0 { get { return "Test 0: points beyond the control limits"; } }
        /// <summary>
        /// With the defaults this reads "Test 1: 2 of 3 points beyond 2 sigma".
        /// </summary>
        public string Test1 { get { return string.Format("Test 1: {0} of {1} points beyond 2 sigma", RegT1.Value, RegOf1.Value); } }
        public string Test2 { get { return string.Format("Test 2: {0} of {1} points beyond 1 sigma", RegT2.Value, RegOf2.Value); } }
        /// <summary>
        /// With the default of 8 this reads "Test 3: 8 points in a row on one side of the center
        /// line".
        /// </summary>
        public string Test3 { get { return string.Format("Test 3: {0} points in a row on one side of the center line", RegT3.Value); } }
        public string Test4 { get { return string.Format("Test 4: {0} points in a row within 1 sigma", RegT4.Value); } }
        public string Test5 { get { return string.Format("Test 5: {0} points in a row beyond 1 sigma", RegT5.Value); } }
        public string Test6 { get { return string.Format("Test 6: {0} points in a row rising or falling", RegT6.Value); } }
        /// <summary>
        /// With the default 40.0, {0} prints "40", giving "Test 7: at most 40% of the points within
        /// 1 sigma".
        /// </summary>
        public string Test7 { get { return string.Format("Test 7: at most {0}% of the points within 1 sigma", RegT7.Value); } }
        /// <summary>
        /// Test8 reads RegT8 and Test7 reads RegT7. Nothing here forces the Test7 percentage below
        /// the Test8 one.
        /// </summary>
        public string Test8 { get { return string.Format("Test 8: more than {0}% of the points within 1 sigma", RegT8.Value); } }
    }

    public class SPCCapabilityThresholdParameters : DPRegister
    {
        public SPCCapabilityThresholdParameters() { }

        public SPCCapabilityThresholdParameters(DPRegister owner, string key) : base(owner, key)
        {
            // Both capability thresholds default to 1.333.
            Values.Add(RegCpkCapability = new RegistryValue<double>(this, "CpkCapability", 1.333));
            Values.Add(RegPpkCapability = new RegistryValue<double>(this, "PpkCapability", 1.333));
            Values.Add(RegIsUseEstimatedStdDev = new RegistryValue<bool>(this, "IsUseEstimatedStdDev", false));
            // Of the three flags, only IsCalcuCapabilityOutCtrl defaults to true.
            Values.Add(RegIsCalcuCapabilityOutCtrl = new RegistryValue<bool>(this, "IsCalcuCapabilityOutCtrl", true));
            Values.Add(RegIsCalcuCpPpOneSided = new RegistryValue<bool>(this, "IsCalcuCpPpOneSided", false));
        }

        public RegistryValue<double> RegCpkCapability { get; private set; }
        public RegistryValue<double> RegPpkCapability { get; private set; }
        public RegistryValue<bool> RegIsUseEstimatedStdDev { get; private set; }
        public RegistryValue<bool> RegIsCalcuCapabilityOutCtrl { get; private set; }
        public RegistryValue<bool> RegIsCalcuCpPpOneSided { get; private set; }
    }

    /// <summary>Which trace names hold the serial number, the CNC and the process of a measurement.</summary>
    public class TraceDefinitions : DPRegister
    {
        /// <summary>
        /// This is the same lazy cache as SPCCalculationParameters.Current, but it is rooted at
        /// TraceDefinitionRegisterRoot.Current under the key "Traces".
        /// </summary>
        private static TraceDefinitions _current;
        public static TraceDefinitions Current
        {
            get
            {
                if (_current == null) _current = new TraceDefinitions(TraceDefinitionRegisterRoot.Current, "Traces");
                return _current;
            }
        }

        /// <summary>
        /// Leaves the three trace-name values null. Only the two-argument constructor creates them.
        /// </summary>
        public TraceDefinitions() { }

        public TraceDefinitions(DPRegister owner, string key) : base(owner, key)
        {
            // All three trace names default to an empty string. They are stored under the keys
            // "PartSerialNO", "CNC" and "ProcessID".
            Values.Add(RegTraceNameOfPartSerialNO = new RegistryValue<string>(this, "PartSerialNO", ""));
            Values.Add(RegTraceNameOfCNC = new RegistryValue<string>(this, "CNC", ""));
            Values.Add(RegTraceNameOfProcessID = new RegistryValue<string>(this, "ProcessID", ""));
        }

        public RegistryValue<string> RegTraceNameOfPartSerialNO { get; private set; }
        public RegistryValue<string> RegTraceNameOfCNC { get; private set; }
        public RegistryValue<string> RegTraceNameOfProcessID { get; private set; }
    }
}
