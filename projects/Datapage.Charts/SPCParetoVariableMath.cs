/*
 * Counts out-of-tolerance readings into Pareto bars. If the sort setting is not VARIABLE, readings
 * from all variables are grouped by the trace value that setting names; with VARIABLE, each
 * variable with bad readings becomes one bar. Bars are sorted by bad count, and once there are
 * more than MAXBARS, the tail is folded into the last kept bar, renamed Others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCParetoVariableMath : SPCParetoMath
    {
        private static Func<SPCParetoData, bool> dt;
        private static Func<SPCParetoData, double> dv;

        public SPCParetoVariableMath(List<SPCChartData> dataList)
            : base(dataList)
        {
        }

        protected override bool Calculate()
        {
            // An empty list returns true without building bars, while an empty result at the end
            // returns false.
            if (_dataList.Count == 0)
                return true;
            // The setting is read from the first data set only and compared case-insensitively.
            string sortType = _dataList[0].Parameters.ParetoChartParams.RegSortBy.Value;
            if (string.Compare(sortType, "VARIABLE", true) != 0)
            {
                foreach (var data in _dataList)
                {
                    if (data != null && data.SortDataObj.SortList.Count != 0)
                    {
                        foreach (var transaction in data.SortDataObj.SortList)
                        {
                            if (transaction != null)
                            {
                                string groupName = transaction.Transaction.GetTraceValue_Value(data.Parameters.ParetoChartParams.RegSortBy.Value);
                                // Groups are matched by label, so the same trace value merges
                                // readings across all variables.
                                SPCParetoData group = _paretoArray.Where(p => p.XLabel == groupName).FirstOrDefault();
                                if (group == null)
                                {
                                    group = new SPCParetoData();
                                    group.XLabel = groupName;
                                    _paretoArray.Add(group);
                                }
                                // Every reading counts toward its group's and the overall totals;
                                // bad readings also add to the bad counts.
                                if (data.Variable.IsOutOfTolPercent(transaction.Data_Value, 1))
                                {
                                    group.Bad++;
                                    _totalBad++;
                                }
                                group.Total++;
                                _total++;
                            }
                        }
                    }
                }
                foreach (var barData in _paretoArray)
                {
                    // The "bad/total" suffix is appended only after all counting, because the
                    // lookup above matches on the plain label. For example, a group gets "\n3/20".
                    barData.XLabel += "\n" + barData.Bad.ToString() + "/" + barData.Total.ToString();
                }
                if (string.Compare(sortType, "PART", true) == 0)
                {
                    // PART drops groups with no bad readings; other trace groupings keep them. The
                    // overall totals still include the dropped groups.
                    _paretoArray = _paretoArray.Where(p => p.Bad != 0).ToList();
                }
            }
            else
            {
                foreach (var data in _dataList)
                {
                    if (data != null && data.SortDataObj.SortList.Count != 0)
                    {
                        SPCParetoData paretoData = new SPCParetoData();
                        paretoData.XLabel = data.FeatureVariableName;
                        foreach (var transaction in data.SortDataObj.SortList)
                        {
                            if (transaction != null)
                            {
                                if (data.Variable.IsOutOfTolPercent(transaction.Data_Value, 1))
                                {
                                    paretoData.Bad++;
                                }
                                paretoData.Total++;
                            }
                        }
                        paretoData.XLabel += "\n" + paretoData.Bad.ToString() + "/" + paretoData.Total.ToString();
                        // The totals include variables whose bar is left out because none of their
                        // readings are bad.
                        _total += paretoData.Total;
                        _totalBad += paretoData.Bad;
                        if (paretoData.Total != 0 && paretoData.Bad != 0)
                        {
                            _paretoArray.Add(paretoData);
                        }
                    }
                }
            }
            _paretoArray = _paretoArray.OrderByDescending(p => p.Bad).ToList();
            if (_paretoArray.Count > SPCParetoMath.MAXBARS)
            {
                double dTotal = 0, dBad = 0;
                // With MAXBARS 10 and 13 bars, indexes 12 to 10 are removed and their counts are
                // added to bar 9. That bar keeps its own counts and its label becomes Others
                // without the suffix.
                for (int i = _paretoArray.Count - 1; i >= SPCParetoMath.MAXBARS; i--)
                {
                    SPCParetoData paretoData = _paretoArray[i];
                    dTotal += paretoData.Total;
                    dBad += paretoData.Bad;
                    _paretoArray.RemoveAt(i);
                }
                _paretoArray[_paretoArray.Count - 1].XLabel = "Others";
                _paretoArray[_paretoArray.Count - 1].Total += dTotal;
                _paretoArray[_paretoArray.Count - 1].Bad += dBad;
            }

            // Fails when no bar is left to draw.
            return _paretoArray.Count > 0;
        }
    }
}
