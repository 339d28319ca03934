/*
 * Ranks features for a Pareto chart by the spread of their values. For each feature, Calculate
 * takes the sample standard deviation of its sorted transaction values and adds an entry labelled
 * with the feature name and that deviation. It then orders the entries from largest to smallest
 * deviation and records the largest one for MaxSigma.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler;
using DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCPareto6SigmaMath : SPCParetoMath
    {
        private double _maxSigma; 
           
        public SPCPareto6SigmaMath(List<SPCChartData> dataList) : base(dataList)
        {

        }

        protected override bool Calculate()
        {
            // Reset on each run, so MaxSigma reports only this calculation; an empty input list
            // counts as success with nothing added.
            _maxSigma = 0;
            if (_dataList.Count == 0)
                return true;

            foreach (SPCChartData chartData in _dataList)
            {
                // Features with fewer than two sorted entries are skipped, since a sample
                // deviation divides by count minus one.
                if (chartData == null || chartData.SortDataObj.SortList.Count < 2)
                    continue;

                double cnt, sum, sum_sqr;
                cnt = 0.0;
                sum = 0.0;
                sum_sqr = 0.0;
                foreach (Transaction_Data sortData in chartData.SortDataObj.SortList)
                {
                    if (sortData == null)
                        continue;

                    cnt += 1.0;

                    double v = sortData.Data_Value ?? 0;
                    sum += v;
                    sum_sqr += v * v;
                }
                // Null entries are not counted, so this check can still drop a feature that passed
                // the earlier list-size test.
                if (cnt < 2)
                    continue;

                // Single-pass sample variance: for values 1, 2, 3 the sums are 6 and 14, so (14 -
                // 36/3) / 2 = 1, and the square root gives 1. A missing Data_Value counts as 0.
                double k = ( sum_sqr - sum * sum / cnt ) / (cnt - 1);
                // The square root is taken only when k is reported as nonzero; otherwise k is kept
                // as it is.
                if (DPApplication.IsNotZero(k))
                    k = Math.Sqrt(k);

                SPCParetoData data = new SPCParetoData();
                data.XLabel = chartData.FeatureVariableName + "\n" + k.ToString("f3");
                data.FeatureVariableName = chartData.FeatureVariableName;
                data.Sigma = k;

                _paretoArray.Add(data);

                _maxSigma = Math.Max(_maxSigma, data.Sigma);
            }

            _paretoArray = _paretoArray.OrderByDescending(p => p.Sigma).ToList();

            // With a nonempty input, success means at least one feature produced an entry.
            return _paretoArray.Count > 0;
        }

        public double MaxSigma
        {
            get
            {
                return _maxSigma;
            }
        }

    }
}
