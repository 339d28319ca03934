/*
 * Builds histogram bins and an optional fitted curve from the sorted readings in the chart data.
 * Compute first runs the individuals-chart math for the control limits, then trims the data and
 * takes mean and sigma. It splits the min-to-max range into equal bins, whose number depends on
 * the reading count, tallies the readings, and records the tallest and lowest bar. When more than
 * one curve point is set, CreateBell fits a distribution and samples its density across its 0.135%
 * to 99.865% quantile span. The samples are scaled so the curve's peak sits at the tallest bar's
 * height.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCHistogramChartMath : SPCMathBase
    {
        private int _barCount;
        private double _barHigh, _barLow;
        private ushort _bellPts;
        private double[] _barsCountRecord;
        private double _dataMin;
        private double _dataMax;
        private double _mean, _std_dev;
        private double _ucl, _lcl, _center;

        private List<Point> _bellCurve = new List<Point>();

        public SPCHistogramChartMath(SPCChartData data, ushort bellPts)
            : base(data)
        {
            _bellPts = bellPts;
            // DataMin and DataMax stay NaN until a Compute call gets past the individuals math.
            _dataMin = double.NaN;
            _dataMax = double.NaN;
        }

        public override bool Compute()
        {
            int iCount = _chartData.SortDataObj.SortList.Count;
            if (iCount == 0)
                return false;

            // Resetting _barCount makes the check further down always pick a fresh bin count on
            // each call.
            _barCount = 0;
            _barHigh = 0;
            _bellCurve.Clear();

            // The control limits come from the individuals chart; if that math fails, Compute
            // returns false with the bins and curve left cleared.
            SPCIndividualChartMath xIndividual = new SPCIndividualChartMath(_chartData);
            if (!xIndividual.Compute())
            {
                return false;
            }

            _chartData.TrimData();

            // The count is read again after TrimData, and the bins below use the sorted list as it
            // stands then.
            iCount = _chartData.SortDataObj.SortList.Count;

            //Calculate mean
            ChartHelper.GetMeanAndSigma(_chartData, ref _mean, ref _std_dev);

            _ucl = xIndividual.XUcl;
            _lcl = xIndividual.XLcl;
            _center = xIndividual.XCl;

            _dataMin = _chartData.SortDataObj.MinValue;
            _dataMax = _chartData.SortDataObj.MaxValue;

            if (_barCount == 0)
            {
                // Bin count grows with the number of readings; 150 readings give 11 bins, and 1200
                // or more give 21.
                if (_chartData.SortDataObj.SortList.Count < 20)
                    _barCount = 7;
                else if (_chartData.SortDataObj.SortList.Count < 100)
                    _barCount = 9;
                else if (_chartData.SortDataObj.SortList.Count < 200)
                    _barCount = 11;
                else if (_chartData.SortDataObj.SortList.Count < 400)
                    _barCount = 13;
                else if (_chartData.SortDataObj.SortList.Count < 600)
                    _barCount = 15;
                else if (_chartData.SortDataObj.SortList.Count < 800)
                    _barCount = 17;
                else if (_chartData.SortDataObj.SortList.Count < 1200)
                    _barCount = 19;
                else
                    _barCount = 21;
            }

            // Equal-width bins, with sort[i] holding each bin's upper edge. Min 0, max 10 and 7
            // bins give len ≈ 1.43 and edges 1.43, 2.86, … 10. If min equals max, every edge
            // equals min and all readings land in bin 0.
            double len = (_dataMax - _dataMin) / _barCount;
            double[] sort = new double[_barCount];
            _barsCountRecord = new double[_barCount];


            for (int i = 0; i < _barCount; i++)
            {
                sort[i] = _dataMin + (i + 1) * len;
                _barsCountRecord[i] = 0;
            }

            for (int i = 0; i < _chartData.SortDataObj.SortList.Count; i++)
            {
                int j = 0;
                // A null reading is binned as 0.
                double value = _chartData.SortDataObj.SortList[i].Data_Value ?? 0;

                // Walks to the first edge not below the value, so a value equal to an edge goes
                // into the lower bin. The j bound keeps any value past the last edge in the final
                // bin.
                while (value > sort[j] && (j < (_barCount - 1)))
                    j++;
                _barsCountRecord[j]++;
                _barHigh = Math.Max(_barHigh, _barsCountRecord[j]);
            }

            /* Set value of _barLow */
            _barLow = _barsCountRecord[0];
            // _barLow ends as the smallest bin count; the loop stops early once it is 0, since no
            // count can be lower.
            for (int i = 1; i < _barCount; i++)
            {
                if (_barLow == 0)
                    break;
                _barLow = Math.Min(_barLow, _barsCountRecord[i]);
            }

            /* Create Bell Curve */
            if (_bellPts > 1)
                CreateBell();

            return true;
        }

        /// <summary>
        /// Fits a distribution to the chart data and fills _bellCurve with _bellPts evenly spaced
        /// density samples between its 0.00135 and 0.99865 quantiles, the ±3 sigma span of a normal
        /// curve. z1 is the density at each named type's highest point (1 in the default case), so
        /// dividing the tallest bar by it scales the curve to the bars. Compute calls it only when
        /// _bellPts exceeds 1, which keeps the step divisor nonzero.
        /// </summary>
        private void CreateBell()
        {
            SPCProbability distribution = new SPCProbability(_chartData, false);
            distribution.Compute();

            double g, s, z1, z0;

            switch (distribution.DistType)
            {
                case SPCDistType.Normal:
                    g = SPCDistFunction.invNormal(0.00135, distribution.Mu, distribution.Sigma);
                    s = SPCDistFunction.invNormal(0.99865, distribution.Mu, distribution.Sigma);
                    // Convert.ToBoolean on a double is false only for zero, so a zero Sigma gives
                    // 0 rather than a division. The next line divides by √(2π) to reach the normal
                    // peak density.
                    z1 = Convert.ToBoolean(distribution.Sigma) ? 1 / distribution.Sigma : 0;
                    z1 /= 2.506628274631;
                    break;
                case SPCDistType.Lognormal:
                    g = SPCDistFunction.invLogn(0.00135, distribution.A, distribution.Mu, distribution.Sigma);
                    s = SPCDistFunction.invLogn(0.99865, distribution.A, distribution.Mu, distribution.Sigma);
                    z1 = distribution.Density(distribution.A + Math.Exp(distribution.Mu - distribution.Sigma * distribution.Sigma));
                    break;
                case SPCDistType.HalfNormal:
                    g = SPCDistFunction.invHalfnorm(0.00135, distribution.A, distribution.Sigma);
                    s = SPCDistFunction.invHalfnorm(0.99865, distribution.A, distribution.Sigma);
                    z1 = Convert.ToBoolean(distribution.Sigma) ? 2 / distribution.Sigma / 2.506628274631 : 0;
                    break;
                case SPCDistType.Exponential:
                    g = SPCDistFunction.invExpo(0.00135, distribution.A, distribution.Alpha);
                    s = SPCDistFunction.invExpo(0.99865, distribution.A, distribution.Alpha);
                    z1 = Convert.ToBoolean(distribution.Alpha) ? 1 / distribution.Alpha : 0;
                    break;
                case SPCDistType.Rayleigh:
                    g = SPCDistFunction.invRayleigh(0.00135, distribution.A, distribution.Alpha);
                    s = SPCDistFunction.invRayleigh(0.99865, distribution.A, distribution.Alpha);
                    z1 = distribution.Density(distribution.A + distribution.Alpha * 0.7071067811865);
                    break;
                case SPCDistType.Weibull:
                    g = SPCDistFunction.invWeibull(0.00135, distribution.A, distribution.Alpha, distribution.Beta);
                    s = SPCDistFunction.invWeibull(0.99865, distribution.A, distribution.Alpha, distribution.Beta);
                    if (distribution.Beta < 1)
                    {
                        z0 = distribution.A;
                    }
                    else
                    {
                        double k = 1 / distribution.Beta;
                        z0 = distribution.A + distribution.Alpha * Math.Pow(1 - k, k);
                    }
                    z1 = distribution.Density(z0);
                    break;
                // Unknown distribution types fall back to the data range with a unit peak.
                default:
                    s = _dataMax;
                    g = _dataMin;
                    z1 = 1;
                    break;
            }

            // Scale from density to bar height; a tallest bar of 12 and a peak density of 0.4 give
            // zz 30, so the curve tops out at 12.
            double zz = _barHigh / z1;
            // Step that spaces the points from g to s inclusive; 5 points over 0..8 give h = 2 and
            // X = 0, 2, 4, 6, 8.
            double h = (s - g) / (_bellPts - 1);
            _bellCurve.Clear();
            for (int i = 0; i < _bellPts; )
            {
                Point pt = default(Point);
                // s is reused here to hold the density at the current X.
                s = distribution.Density(g);
                pt.X = g;
                pt.Y = s * zz;
                _bellCurve.Add(pt);
                i++;
                g += h;
            }
        }

        /// <summary>
        /// A new value takes effect at the next Compute.
        /// </summary>
        public ushort BellPts
        {
            get { return _bellPts; }
            set { _bellPts = value; }
        }

        public List<Point> BellCurve
        {
            get { return _bellCurve; }
        }

        public int BarCount
        {
            get { return _barCount; }
        }

        public double BarHigh
        {
            get { return _barHigh; }
        }

        public double BarLow
        {
            get { return _barLow; }
        }

        public double[] BarsCountRecord
        {
            get { return _barsCountRecord; }
        }

        public double DataMin
        {
            get { return _dataMin; }
        }

        public double DataMax
        {
            get { return _dataMax; }
        }

        public double UCL
        {
            get { return _ucl; }
        }

        public double LCL
        {
            get { return _lcl; }
        }

        public double Mean
        {
            get { return _mean; }
        }

        public double StdDev
        {
            get { return _std_dev; }
        }
    }
}
