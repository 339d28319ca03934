/*
 * Computes subgroup control-chart limits for a single feature. It forces a chart type suited to
 * the subgroup size, builds subgroups, and derives center lines and limits from the SPC table
 * constants. These are handed to the base class through SetData and can then be overridden by
 * stored variable statistics. Control tests run against the final limits, and the min/max of the
 * plotted subgroup statistics are kept for the axes. The chosen chart type is written into the
 * shared SPCCalculationParameters.Current, so the change outlives this call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCSubgroupChartMath : SPCSubgroup
    {
        public SPCSubgroupChartMath(SPCChartData data)
            : base(data)
        {
        }

        public override bool Compute()
        {
            _isTestFailed = false;

            _chartData.TrimData();

            // CQ : 11332, 
            // Only the sigma chart is applicable when subgroup size is greater than 25
            // Median chart is not applicable when subgroup size is greater than 12
            int size = SPCCalculationParameters.Current.SubgroupParams.RegSubgroupSize.Value;
            // A subgroup size of 0 cannot form subgroups, so nothing is computed.
            if (size == 0)
            {
                return false;
            }

            // For example, size 30 always becomes a sigma chart. Size 15 turns a median chart into
            // a sigma chart but leaves a mean chart alone. Size 12 or less keeps whatever type is
            // set.
            if (size > 25)
            {
                // Means: subgroup size > 25
                SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value = SUBChartType.SigmaChart;
            }
            else if (size > 12)
            {
                // Means:  12 < subgroup size <= 25
                if (SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value == SUBChartType.MedianChart)
                {
                    SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value = SUBChartType.SigmaChart;
                }
            }

            // Create subgroups based on newly defined subgroup size
            // This is UNWEIGHTED version
            // Create parallel subgroups
            if (!CreateSubgroup(size, false))
            {
                return false;
            }

            // mean and range hold the half-widths added to and subtracted from each center line
            // below.
            double mean, range;
            switch (SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value)
            {
                case SUBChartType.MeanChart:
                    _calculatedXcl = _sgAvgMean;
                    _calculatedRcl = _sgAvgRange;
                    mean = SPCTables.A2(size) * _calculatedRcl;
                    // Using (D4 − 1) × Rcl as the half-width makes the upper range limit Rcl +
                    // range equal D4 × Rcl.
                    range = (SPCTables.D4(size) - 1) * _calculatedRcl;
                    break;
                case SUBChartType.SigmaChart:
                    _calculatedXcl = _sgAvgMean;
                    _calculatedRcl = _sgAvgStdDev;
                    mean = SPCTables.A3(size) * _calculatedRcl;
                    range = (SPCTables.B4(size) - 1) * _calculatedRcl;       // CQ 11763: B4(n)
                    break;
                case SUBChartType.MedianChart:
                    _calculatedXcl = _sgAvgMedian;
                    _calculatedRcl = _sgAvgRange;
                    mean = SPCTables.AT2(size) * _calculatedRcl;
                    range = (SPCTables.D4(size) - 1) * _calculatedRcl;
                    break;
                default:
                    // For an unknown chart type, an error is reported and the computation stops.
                    ExceptionHandler.ThrowException(DPApplication.GetAppResource("strSubGroupTypeErr"), true);
                    return false;
            }

            _calculatedXUcl = _calculatedXcl + mean;
            _calculatedXLcl = _calculatedXcl - mean;

            _calculatedRUcl = _calculatedRcl + range;
            // A lower range limit below zero is clamped to 0. For example, Rcl 4 and range 5 give
            // −1, which becomes 0.0.
            _calculatedRLcl = _calculatedRcl - range > 0.0 ? _calculatedRcl - range : 0.0;

            //Set the calculated data to SPCSubgroup.
            SetData();

            // This is particularly for the case of one-sided spec
            if (_chartData.IsOneSideSpecLimits && _xlcl < _chartData.Nominal && _chartData.SortDataObj.MinValue >= _chartData.Nominal)
            {
                // When the spec is one-sided and no data lies below nominal, a lower control limit
                // under nominal is raised to the nominal value.
                _xlcl = _chartData.Nominal;
            }

            double sigmaEstConstant = 0d;
            if (SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value == SUBChartType.SigmaChart)
            {
                // For sigma charts the constant is 4(n−1)/(4n−3). For example, n = 5 gives 16/17 ≈
                // 0.941.
                sigmaEstConstant = 4d * (size - 1d) / (4d * size - 3d);
            }
            else
            {
                sigmaEstConstant = SPCTables.d2(size);
            }

            // The estimate divides _rcl, as set by SetData, by the constant. A zero constant
            // yields 0 instead of a division by zero.
            _sigmaEst = DPApplication.IsNotZero(sigmaEstConstant) ? _rcl / sigmaEstConstant : 0.0;

            //Calculation of the process capability indices 
            ComputeCapabilityIndics(_sgAvgMean);

            //CQ 10062:
            if (_chartData.VariableList.Count > 0 && _chartData.TransactionList.Count > 0)
            {
                Variable_Statistic varStat = null;
                // When every transaction comes from the same CNC, statistics stored for that CNC
                // are tried first, keyed by the first transaction's CNC trace value. Otherwise, or
                // when none are found, the variable's general statistics are used.
                if (_chartData.IsAllComingFromTheSameCNC)
                {
                    string cncName = _chartData.TransactionList[0].GetTraceValue_Value(TraceDefinitions.Current.RegTraceNameOfCNC.Value);
                    varStat = _chartData.Variable.GetVarStat(cncName);
                }
                if (varStat == null)
                {
                    varStat = _chartData.Variable.Variable_Statistic;
                }

                if (varStat != null)
                {
                    // Each stored limit replaces the computed one only when it is non-null. If
                    // SXCL is missing, the center becomes the midpoint of the possibly replaced
                    // limits.
                    _xlcl = varStat.SXLCL == null ? _xlcl : varStat.SXLCL.GetValueOrDefault();
                    _xucl = varStat.SXUCL == null ? _xucl : varStat.SXUCL.GetValueOrDefault();
                    _xcl = varStat.SXCL == null ? (_xlcl + _xucl) / 2 : varStat.SXCL.GetValueOrDefault();
                    _rlcl = varStat.SRLCL == null ? _rlcl : varStat.SRLCL.GetValueOrDefault();
                    _rucl = varStat.SRUCL == null ? _rucl : varStat.SRUCL.GetValueOrDefault();
                    // The range center depends on SRLCL alone: if it is null, the computed Rcl is
                    // used, otherwise the midpoint of the range limits.
                    _rcl = varStat.SRLCL == null ? _calculatedRcl : (_rlcl + _rucl) / 2;

                    // Points are checked against the limits only after the stored values have been
                    // applied.
                    _isOutOfControlLimits = TestOutOfCtrlLimits();
                }
            }

            //Control Tests
            if (SPCCalculationParameters.Current.ControlTestParams != null && _subgroups != null)
            {
                // Mean tests and range tests both run on the final limits, so any stored overrides
                // affect whether the chart is flagged as out of control.
                this.CreateMeanTests(SPCChartType.SubGroupChart);
                XTests.Calculate(_subgroups.Cast<object>().ToList(), _xucl, _xlcl, _xcl);

                this.CreateRangeTests(SPCChartType.SubGroupChart);
                RTests.Calculate(_subgroups.Cast<object>().ToList(), _rucl, _rlcl, _rcl);

                _isTestFailed = !this.IsChartInControl();

            }

            if (SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value == SUBChartType.MeanChart)
            {
                // Axis extremes track what each chart type plots. Mean charts use subgroup means
                // on the upper axis and ranges on the lower.
                _upperMax = _subgroups.Max(p => p.Mean);
                _upperMin = _subgroups.Min(p => p.Mean);
                _lowerMax = _subgroups.Max(p => p.Range);
                _lowerMin = _subgroups.Min(p => p.Range);
            }
            else if (SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value == SUBChartType.SigmaChart)
            {
                // Sigma charts use subgroup standard deviations on the lower axis.
                _upperMax = _subgroups.Max(p => p.Mean);
                _upperMin = _subgroups.Min(p => p.Mean);
                _lowerMax = _subgroups.Max(p => p.Sigma);
                _lowerMin = _subgroups.Min(p => p.Sigma);
            }
            else if (SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value == SUBChartType.MedianChart)
            {
                _upperMax = _subgroups.Max(p => p.Median);
                _upperMin = _subgroups.Min(p => p.Median);
                // The median chart's lower axis uses Range, matching its limits above, which were
                // derived from the range.
                _lowerMax = _subgroups.Max(p => p.Range);
                _lowerMin = _subgroups.Min(p => p.Range);
            }
            // Returns true even when control tests fail; the failure is kept in _isTestFailed.
            return true;
        }

    }
}
