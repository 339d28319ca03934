/*
 * Turns paired readings of two axis variables into target chart points, each the mean deviation
 * from nominal of one subgroup. Compute first calls Initial, which resets state and fills _valmap
 * and _valMult from the plane. It then picks a radius tolerance, pairs the two variables' records
 * by position and groups them by subgroup size. Incomplete subgroups are dropped and tolerances
 * assigned before Filter, and then Calculate in SPCTargetChartMath counts out-of-tolerance points
 * and works out the centroid, angle and distance.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;

#endregion

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    // Class for performing TargetIndividual Chart mathamatics.
    public class SPCTargetIndividualMath : SPCTargetChartMath
    {
        public SPCTargetIndividualMath(List<SPCChartData> datas, SPCTargetChartParameters targetParams)
            : base(datas, targetParams)
        { 
            
        }
        //------------------------------------------------------------------
        // Compute data and generate graph.
        public override bool Compute()
        {
            // Initial fails when there is no data or the plane cannot be parsed, and it sets a
            // subgroup size of 0 to 1, which keeps the modulo below from dividing by zero.
            if (this._datas == null || !this.Initial())
            {
                return false;
            }

            //if Variable TP existes, tolerance equal to TP's tolerance/2.
            double tolerance = double.NaN;
            // Looks for a variable named T or TP, ignoring case; if its upper tolerance is 0.2,
            // the radius becomes 0.1.
            SPCChartData tp = this._datas.Where(p => (string.Compare(p.Variable.Variable_Name, "T", true) == 0 ||
                string.Compare(p.Variable.Variable_Name, "TP", true) == 0) ).FirstOrDefault();
            if (tp != null && tp.UpperTolerance > 0.0)
            {
                tolerance = tp.UpperTolerance * 0.5;
            }

            string err;
            // With no usable T or TP variable, half of the first plane tolerance record is used;
            // an empty record raises an error and stops.
            if (double.IsNaN(tolerance))
            {
                //not defined in Variable, 
                //use the tolerance from 1st row of the plane tolerance of Target chart.
                if (!string.IsNullOrEmpty(_targetParams.TolRecordArray[0].Value))
                {
                    tolerance = DPApplication.ToDouble(_targetParams.TolRecordArray[0].Value).Value *
                       0.5;
                   
                }
                else
                {
                    err = DPApplication.GetAppResource("strPlaneTolErr");
                    ExceptionHandler.ThrowException(err, true);
                    return false;
                }
            }

            // The axis variables are found by the letters ParsePlane stored, such as "X" and "Y";
            // if either is missing the method returns false without an error message.
            SPCChartData SPCChartDatax = this._datas.Where(p => (string.Compare(p.Variable.Variable_Name, this._valmap[0], true) == 0)).FirstOrDefault();
            SPCChartData SPCChartDatay = this._datas.Where(p => (string.Compare(p.Variable.Variable_Name, this._valmap[1], true) == 0)).FirstOrDefault();
            if (SPCChartDatax == null || SPCChartDatay == null)
            {
                return false;
            }

            // The axes' own upper tolerances are used only for non-circle tolerance types, and
            // only when positive.
            double[] newTol = new double[2];
            newTol[0] = SPCChartDatax.UpperTolerance;
            newTol[1] = SPCChartDatay.UpperTolerance;

            // Both lists are filled from their valid measured records, and records are then paired
            // by position.
            SortData(SPCChartDatax);
            SortData(SPCChartDatay);

            // The shorter list bounds the pairing, and extra records in the longer one are
            // ignored.
            int count = Math.Min(SPCChartDatax.SortDataObj.SortList.Count, SPCChartDatay.SortDataObj.SortList.Count);

            if (count == 0)
            {
                return false;
            }
            
            SPCTargetData spcTargetData = null;
            for (int i = 0; i < count; i++)
            {
                Transaction_Data dx = SPCChartDatax.SortDataObj.SortList[i];
                Transaction_Data dy = SPCChartDatay.SortDataObj.SortList[i];
                
                // A missing value is not counted as valid, so its subgroup is dropped below.
                double xValue = dx.Data_Value??0;
                double yValue = dy.Data_Value??0;

                // A new point starts every RegSubgroupSize pairs; with size 3 and 7 pairs, points
                // start at 0, 3 and 6, and the last one holds a single pair.
                if (i%_targetParams.RegSubgroupSize.Value == 0)
                {
                    spcTargetData = new SPCTargetData();
                    this._targetDataList.Add(spcTargetData);

                    // The point is labelled with the transaction's display name unless a trace
                    // name other than "TRANSACTION" is set and the first record has a non-empty
                    // trace value.
                    if (SPCChartDatax.Parameters.TargetChartParams.RegTraceName.Value == "TRANSACTION" ||
                        dx.Transaction.GetTraceValue(SPCChartDatax.Parameters.TargetChartParams.RegTraceName.Value)==null ||
                         string.IsNullOrEmpty(dx.Transaction.GetTraceValue(
                            SPCChartDatax.Parameters.TargetChartParams.RegTraceName.Value).Trace_Value1))
                    {
                        spcTargetData._label = dx.Transaction.DisplayName;
                    }
                    else
                    {
                        spcTargetData._label = dx.Transaction.GetTraceValue(
                            SPCChartDatax.Parameters.TargetChartParams.RegTraceName.Value).Trace_Value1;
                    }
                }
                if (dx.Data_Value.HasValue)
                {
                    spcTargetData._valid[0]++;
                }
                if (dy.Data_Value.HasValue)
                {
                    spcTargetData._valid[1]++;
                }
                // The deviations are summed here and divided by the valid counts in the loop
                // below.
                spcTargetData._value[0] += xValue - SPCChartDatax.Nominal;
                spcTargetData._value[1] += yValue - SPCChartDatay.Nominal;
                spcTargetData._nominal[0] = SPCChartDatax.Nominal;
                spcTargetData._nominal[1] = SPCChartDatay.Nominal;
            }

            // The loop runs backwards so RemoveAt does not shift entries that have not yet been
            // visited.
            for (int i = this._targetDataList.Count - 1; i >= 0; i--)
            {
                spcTargetData = this._targetDataList[i];

                if (spcTargetData._valid[0] == _targetParams.RegSubgroupSize.Value &&
                    spcTargetData._valid[1] == _targetParams.RegSubgroupSize.Value)
                {
                    // Averages a complete subgroup; with size 2 and X deviations 0.1 and 0.3 the
                    // point's X value is 0.2. In the 7-pair example the last point has count 1,
                    // not 3, and is removed.
                    spcTargetData._value[0] /= spcTargetData._valid[0];
                    spcTargetData._value[1] /= spcTargetData._valid[1];
                }
                else
                {
                    //If a variable value is null, its neighbor variable value is abandoned, 
                    //too.
                    this._targetDataList.RemoveAt(i);
                    continue;
                }

              

                // Circle gives both axes the same radius; other types start from the elliptical
                // settings and replace each axis with that variable's upper tolerance when it is
                // positive.
                if (_targetParams.RegToleranceType.Value == TargetToleranceType.Circle)
                {
                    spcTargetData._tolerance[0] = tolerance;
                    spcTargetData._tolerance[1] = tolerance;
                }
                else
                {
                    spcTargetData._tolerance[0] = _targetParams.EllipticalTol[0].Value;
                    spcTargetData._tolerance[1] = _targetParams.EllipticalTol[1].Value;
                    if (newTol[0] > 0.0)
                    {
                        spcTargetData._tolerance[0] = newTol[0];
                    }
                    if (newTol[1] > 0.0)
                    {
                        spcTargetData._tolerance[1] = newTol[1];
                    }
                }
            }
            // Filter removes points with a zero tolerance and raises an error when no points
            // remain.
            if (!this.Filter())
            {
                return false;
            }

            // Marks the result as weighted when any two neighbouring points have different
            // tolerances on either axis.
            this._weighted = false;
            for(int i = 1; i < _targetDataList.Count; i++)
            {
                SPCTargetData std0 = _targetDataList[i];
                SPCTargetData std1 = _targetDataList[i-1];
                if (std0._tolerance[0] != std1._tolerance[0] ||
                    std0._tolerance[1] != std1._tolerance[1])
                {
                    this._weighted = true;
                    break;
                }
            }

            // Filter has left at least one point, so the averages in Calculate divide by a
            // non-zero count.
            this.Calculate();

            return this._targetDataList.Count > 0;
        }
    }
}
