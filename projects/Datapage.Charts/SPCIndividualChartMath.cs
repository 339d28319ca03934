/*
 * Computes the control limits, capability values and control-chart tests for an individuals chart
 * built on subgroups from its base class. Compute trims the data and picks a subgroup size of 2 or
 * 3 from the configured individuals chart type. It derives the X and R limits from the total mean
 * and the average subgroup range, then lets stored variable statistics override them. It runs the
 * mean tests on the valid measured points and the range tests on the subgroups, and leaves the
 * flags and chart scaling in the inherited fields.
 */
using System;
using System.Linq;
using System.Windows;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using DBHandler = Net.DalbeTor.SOLLETIX.Datapage.DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCIndividualChartMath : SPCSubgroup
    {
        private bool _isMeanOutOfTolerance;

        public SPCIndividualChartMath(SPCChartData data)
            : base(data)
        {
        }

        public override bool Compute()
        {
            _isMeanOutOfTolerance = false;
            _isTestFailed = false;

            _chartData.TrimData();
            // The XR type keeps size 2 for the table constants but computes no subgroup means.
            int subgroupSize = 2;

            bool calculateSubgorups = false;
            switch (DBHandler.SPCCalculationParameters.Current.ControlChartsParams.RegIndChartType.Value)
            {
                case INDChartType.XMR:
                case INDChartType.XMR_2:
                    calculateSubgorups = true;
                    break;
                case INDChartType.XMR_3:
                    // Calculate subgroup mean. Subgorup size is 3
                    subgroupSize = 3;
                    calculateSubgorups = true;
                    break;
                case INDChartType.XR:
                    // No need to calculate subgroup mean. Total mean will be calculated later.
                    break;
            }

            if (calculateSubgorups && subgroupSize < 2)
            {
                return true;
            }

            if (!CreateSubgroup(subgroupSize, calculateSubgorups))
            {
                return false;
            }

            double totalMean = ChartHelper.GetMean(_chartData);
            _isMeanOutOfTolerance = totalMean > _chartData.USL
                || totalMean < _chartData.LSL;

            // R chart: CL is the average subgroup range, UCL is D4(n) times it, and LCL is 0. X
            // chart: CL is the total mean, and the limits are CL ± E2(n) times the average range.
            _calculatedRcl = _sgAvgRange;
            _calculatedRUcl = SPCTables.D4(subgroupSize) * _calculatedRcl;
            _calculatedRLcl = 0;

            _calculatedXcl = totalMean;
            _calculatedXUcl = _calculatedXcl + SPCTables.E2(subgroupSize) * _calculatedRcl;
            _calculatedXLcl = _calculatedXcl - SPCTables.E2(subgroupSize) * _calculatedRcl;

            SetData();

            // With one-sided spec limits, when every value is at or above the nominal, the lower X
            // limit is raised to the nominal.
            if (_chartData.IsOneSideSpecLimits &&
                _xlcl < _chartData.Nominal && _chartData.SortDataObj.MinValue >= _chartData.Nominal)
            {
                _xlcl = _chartData.Nominal;
            }

            // Sigma estimate is the average range over d2(n).
            _sigmaEst = _rcl / SPCTables.d2(subgroupSize);

            ComputeCapabilityIndics(_xcl);

            // Patch from chart/variable
            if (_chartData.VariableList.Count > 0 && _chartData.TransactionList.Count > 0)
            {
                // When all data come from one CNC, the statistics for the CNC named on the first
                // transaction are preferred; otherwise the variable's own statistics are used.
                DBHandler.Variable_Statistic variableStatistic = null;

                if (_chartData.IsAllComingFromTheSameCNC)
                {
                    // find the related variable trace's value.
                    string traceName = _chartData.TransactionList[0].GetTraceValue_Value(
                        DBHandler.TraceDefinitions.Current.RegTraceNameOfCNC.Value);
                    variableStatistic = _chartData.Variable.GetVarStat(traceName);
                }

                if (variableStatistic == null)
                {
                    variableStatistic = _chartData.Variable.Variable_Statistic;
                }

                // Each stored limit replaces the computed one only when present. A missing centre
                // line becomes the midpoint of the limits in use; stored IXUCL 12 and IXLCL 8 with
                // no IXCL give Xcl 10.
                if (variableStatistic != null)
                {
                    _xucl = variableStatistic.IXUCL ?? _xucl;
                    _xlcl = variableStatistic.IXLCL ?? _xlcl;
                    _xcl = variableStatistic.IXCL ?? (_xlcl + _xucl) / 2;

                    _rucl = variableStatistic.IRUCL ?? _rucl;
                    _rlcl = variableStatistic.IRLCL ?? _rlcl;
                    _rcl = variableStatistic.IRCL ?? (_rlcl + _rucl) / 2;

                    _isOutOfControlLimits = TestOutOfCtrlLimits();
                }
            }

            // Control chart tests for individuals and moving ranges
            if (DBHandler.SPCCalculationParameters.Current.ControlTestParams != null)
            {
                CreateMeanTests(SPCChartType.enmIndividualOrMatrix);
                // Both test sets run against the final limits, including any stored overrides.
                XTests.Calculate(_chartData.ValidMeasuredTDList.Cast<object>().ToList(), _xucl, _xlcl, _xcl);

                CreateRangeTests(SPCChartType.enmIndividualOrMatrix);
                RTests.Calculate(_subgroups.Cast<object>().ToList(), _rucl, _rlcl, _rcl);

                _isTestFailed = !IsChartInControl();
            }

            // Scaling of the Statistics and Capability chart.
            _upperMin = _chartData.SortDataObj.MinValue;
            _upperMax = _chartData.SortDataObj.MaxValue;
            // The lower chart axis spans the smallest to the largest subgroup range.
            _lowerMax = _subgroups.Max(p => p.Range);
            _lowerMin = _subgroups.Min(p => p.Range);

            return true;
        }

        public bool IsMeanOutOfTolerance
        {
            get { return _isMeanOutOfTolerance; }
        }
    }
}
