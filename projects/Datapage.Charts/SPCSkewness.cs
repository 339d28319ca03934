/*
 * Computes the skewness and excess kurtosis of a chart data set's sorted values, leaving out
 * entries flagged Exclude. Compute makes two passes: the first finds the mean, and the second sums
 * the squared, cubed and fourth-power deviations. Those sums are turned into population moments,
 * and the results are read through the Skewness and Kurtosis properties.
 */
using System;
using DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using System.Windows;
namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCSkewness : SPCMathBase
    {
        private double _skewness;
        private double _kurtosis;

        public SPCSkewness( SPCChartData dataSet)
            : base(dataSet)
        {
            _skewness = 0;
            _kurtosis = 0;
        }

        public override bool Compute()
        {
            // Skewness starts at this value and kurtosis at 0, and both stay there when Compute
            // returns false or when the values have no spread.
            _skewness = 999.99999;
            _kurtosis = 0;

            SPCSortData sort = ChartData.SortDataObj;
            if (sort.SortList.Count == 0)
                return false;

            double cnt, sum, v;
            cnt = 0.0;
            sum = 0.0;
            for (int i = 0; i < sort.SortList.Count; i++)
            {
                Transaction_Data data = sort.SortList[i];
                if (!data.Exclude)
                {
                    sum += data.Data_Value ?? 0;
                    cnt += 1.0;
                }
            }
            // Returns false when every value is excluded, so the average below never divides by
            // zero.
            if (cnt == 0)
                return false;

            double avg, sd, sk, ku;
            avg = sum / cnt;
            sum = 0.0;
            sd = 0.0;
            sk = 0.0;
            ku = 0.0;
            for (int i = 0; i < sort.SortList.Count; i++)
            {
                Transaction_Data data = sort.SortList[i];
                if (!data.Exclude)
                {
                    // difference between single value and average (d)
                    double d = (data.Data_Value ?? 0) - avg; 
                    v = d*d;
                    
                    sd += v;  // V1 = sum((xi-avg(X))^2

                    v *= d; // V2=sum((xi-avg(X))^3
                    
                    sk += v;

                    v *= d;  // V3 = sum((xi-avg(X))^4

                    ku += v;
                }
            }
            // Dividing by the count, not the count minus one, gives population moments; for values
            // 1, 2, 3 the mean is 2, and sd = 2/3, sk = 0 and ku = 2/3.
            sd /= cnt;   // V1
            sk /= cnt;    // V2
            ku /= cnt;    // V3

            double sdCubed = Math.Sqrt(sd);
            sdCubed = sdCubed * sdCubed * sdCubed;

            // Variance raised to the power 1.5; a value this close to zero means no spread, and
            // the ratios would blow up.
            if (sdCubed >= 0.000000000000001) // skip the case sd = 0
            {
                _skewness = sk / sdCubed;
                // Subtracting 3 gives excess kurtosis: for 1, 2, 3 it is (2/3) / (4/9) - 3 = -1.5,
                // and the skewness is 0.
                _kurtosis = ku / (sd * sd) - 3;
            }
            return true;
        }

        public double Skewness
        {
            get
            {
                return _skewness;
            }
        }

        public double Kurtosis
        {
            get
            {
                return _kurtosis;
            }
        }

    }
}
