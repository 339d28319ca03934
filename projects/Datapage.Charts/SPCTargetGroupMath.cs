/*
 * Builds target-chart points by grouping chart data by feature name and pairing the two variables
 * named in _valmap as Y and Z. Each pair becomes one SPCTargetData holding their mean deviation
 * from nominal and a tolerance. The points are then filtered, checked for a consistent Y/Z
 * tolerance ratio, and passed to the base Calculate. The weighted mode is chosen when tolerances
 * differ between points.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    class SPCTargetGroupMath : SPCTargetChartMath
    {
        public SPCTargetGroupMath(List<SPCChartData> datas, SPCTargetChartParameters targetParams)
            : base(datas, targetParams)
        {
        }

        public override bool Compute()
        {
            if (_datas == null || !Initial())
            {
                return false;
            }

            var groups = _datas.GroupBy(p => p.FeatureName);
            foreach (var group in groups)
            {
                if (group.Count() == 0)
                {
                    continue;
                }

                //Calculate T/2 tolerance
                var list = group.ToList();
                double tol = double.NaN;
                // A variable named T or TP (case-insensitive) supplies the positional tolerance,
                // and only the first match is used. For example, an upper tolerance of 0.2 gives
                // 0.1.
                var t = list.Where(p => string.Compare(p.Variable.Variable_Name, "T", true) == 0 || string.Compare(p.Variable.Variable_Name, "TP", true) == 0).FirstOrDefault();
                if (t != null && t.UpperTolerance > 0)
                {
                    tol = t.UpperTolerance * 0.5;
                }
                if (double.IsNaN(tol))
                {
                    // With no usable T/TP tolerance, half of the first configured tolerance record
                    // is used. If that is empty, an error is reported and this feature is skipped.
                    if (!string.IsNullOrEmpty(_targetParams.TolRecordArray[0].Value))
                    {
                        tol = DPApplication.ToDouble(_targetParams.TolRecordArray[0].Value).Value * 0.5;
                    }
                    else
                    {
                        string warningMsg = DPApplication.GetAppResource("strPlaneTolErr");
                        ExceptionHandler.ThrowException(warningMsg, true);
                        continue;
                    }
                }

                //Calculate Y value
                SPCChartData ydata = list.Where(p => string.Compare(p.Variable.Variable_Name, this._valmap[0], true) == 0).FirstOrDefault();

                //Calculate Z value
                SPCChartData zdata = list.Where(p => String.Compare(p.Variable.Variable_Name, this._valmap[1], true) == 0).FirstOrDefault();

                // A feature becomes a point only when both its Y and its Z variables are present.
                if (ydata != null && zdata != null)
                {
                    SPCTargetData targetData = new SPCTargetData();
                    targetData._label = list[0].FeatureName;
                    Adjust(ydata, targetData, 0, tol);
                    Adjust(zdata, targetData, 1, tol);

                    _targetDataList.Add(targetData);
                }
            }

            // A false result from Filter ends the computation.
            if (!Filter())
            {
                return false;
            }

            _weighted = false;

            //_weighted estimate
            for (int i = 1; i < _targetDataList.Count; i++)
            {
                SPCTargetData curTargetData = _targetDataList[i];
                SPCTargetData preTargetData = _targetDataList[i - 1];
                // Every point must share the same Y/Z tolerance ratio, compared with exact
                // floating-point equality. Tolerances (0.1, 0.2) and (0.2, 0.4) pass but set
                // weighted mode. Tolerances (0.1, 0.2) and (0.1, 0.1) show a warning and abort.
                if (curTargetData._tolerance[0] / curTargetData._tolerance[1] != preTargetData._tolerance[0] / preTargetData._tolerance[1])
                {
                    string warningMsg = DPApplication.GetAppResource("strWarning");
                    System.Windows.MessageBox.Show(IDS_TGT_ERR4, warningMsg);
                    return false;
                }
                if (curTargetData._tolerance[0] != preTargetData._tolerance[0] || curTargetData._tolerance[1] != preTargetData._tolerance[1])
                {
                    _weighted = true;
                }

            }
            Calculate();

            // Success requires at least one target point to remain.
            return _targetDataList.Count > 0;
        }

        /// <summary>
        /// Adds one axis of a target point: which is 0 for Y and 1 for Z. It averages the included
        /// values' deviations from nominal and then sets that axis's tolerance.
        /// </summary>
        private void Adjust(SPCChartData chartData, SPCTargetData targetData, int which, double tptol)
        {
            SortData(chartData);

            List<Transaction_Data> yData = chartData.SortDataObj.SortList;
            for (int i = 0; i < yData.Count; i++)
            {
                if (yData[i].Exclude)  // skip outlier data
                    continue;

                // A missing value is counted as 0, then has nominal subtracted. For example,
                // values 10.1 and 10.3 with nominal 10 sum to 0.4 over 2 valid points, giving a
                // mean of 0.2.
                double value = (yData[i].Data_Value.HasValue ? yData[i].Data_Value.GetValueOrDefault() : 0) - chartData.Nominal;
                targetData._valid[which]++;
                targetData._value[which] += value;
            }

            // When every value is excluded, no division happens and the accumulated value is left
            // as is.
            if (targetData._valid[which] != 0)
            {
                targetData._value[which] /= targetData._valid[which];
            }

            // y's tolerance is fixed from the target:
            if ((int)_targetParams.RegToleranceType.Value == (int)ReconciledTargetToleranceType.Round)
            {
                // Round tolerance uses the T/TP-derived half tolerance for both axes.
                targetData._tolerance[which] = tptol;
            }
            else
            {
                // Otherwise the configured elliptical tolerance for this axis is used, replaced by
                // the variable's own upper tolerance when that is positive.
                targetData._tolerance[which] = _targetParams.EllipticalTol[which].Value;
                if (chartData.UpperTolerance > 0)
                {
                    targetData._tolerance[which] = chartData.UpperTolerance;
                }
            }
        }
        
    }
}
