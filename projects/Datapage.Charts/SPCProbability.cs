/*
 * Fits one of several probability distributions to the chart's sorted values and derives
 * capability indices, natural process limits and an estimated out-of-spec percentage from the fit.
 * The constructor takes the distribution type from the chart variable. Compute clears old results
 * and, when no type is set, picks the one with the highest fit score. It then copies the fitted
 * parameters and, when both spreads are non-zero, calls Capability and EstOutOfSpec. Density,
 * InvVal and InvInvVal read the stored parameters, so they only reflect a fit after Compute has
 * returned true.
 */
using System;
using System.Collections.Generic;
using DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCProbability : SPCMathBase
    {
        private SPCDistType _distributionType;
        /// <summary>
        /// Affects only the Normal case of Capability: true uses percentile limits like the other
        /// types, false uses the classic Cp/Cpk from the sample sigma.
        /// </summary>
        private bool _bestFit;
        private double _a, _alpha, _beta;
        private double _sigma, _mu;
        private double _ksd, _ppcc;
        private double _upl, _lpl;
        private double _distCp, _distCpk;
        private double _estOutSpec, _score;
        /// <summary>
        /// Statistical medians for the current sample size; they are rebuilt only when the sorted
        /// list's count differs from _lastSize.
        /// </summary>
        private List<Double> _tmed;
        private int _lastSize;
        private double _ppl, _ppu;

        /// <summary>
        /// Cp and Cpk start as NaN so callers can tell "not computed" from a real zero; _ppl, _ppu
        /// and _score keep the language default of 0.
        /// </summary>
        public SPCProbability(SPCChartData data, bool bestFit)
            : base(data)
        {
            _bestFit = bestFit;
            _a = 0;
            _alpha = 0;
            _beta = 0;
            _sigma = 0;
            _mu = 0;
            _ksd = 0;
            _ppcc = 0;
            _upl = 0;
            _lpl = 0;
            _distCp = Double.NaN;
            _distCpk = Double.NaN;
            _estOutSpec = 0;
            _tmed = new List<double>();
            _lastSize = 0;
            UpdateDistributionType();
        }

        /// <summary>
        /// Returns false when there is no chart data, no variable or no type could be chosen;
        /// otherwise it always refits from the current data.
        /// </summary>
        public override bool Compute()
        {
            if (_chartData == null || _chartData.VariableList.Count == 0)
                return false;
            double mean = 0, std_dev = 0;
            ChartHelper.GetMeanAndSigma(_chartData, ref mean, ref std_dev);
            _a = _alpha = _beta = _sigma = _mu = 0;
            _ksd = _ppcc = 0;
            _upl = _lpl = 0;
            _distCp = _distCpk = Double.NaN;
            _estOutSpec = 0;
            if (_distributionType == SPCDistType.None)
            {
                // The chosen type is stored, so later Compute calls reuse it until
                // UpdateDistributionType resets it.
                _distributionType = FindBestType(mean, std_dev);
                if (_distributionType == SPCDistType.None)
                    return false;
            }
            SPCDistribution dist = TestDistribution(_distributionType, mean, std_dev);
            _a = dist._a;
            _alpha = dist._alpha;
            _beta = dist._beta;
            _ppcc = dist._ppcc;
            _mu = dist._mu;
            _sigma = dist._sigma;
            _ksd = dist._ksd;
            _score = dist._score;
            // With either spread at zero, both steps are skipped, leaving Cp and Cpk as NaN, the
            // limits at 0 and the out-of-spec estimate at 0.
            if (DPApplication.IsNotZero(std_dev) && DPApplication.IsNotZero(_sigma))
            {
                Capability(mean, std_dev);
                EstOutOfSpec();
            }
            return true;
        }

        /// <param name="mean"> mu estimation</param>
        /// <param name="std_dev">Sigma estimation</param>
        public SPCDistType FindBestType(double mean, double std_dev)
        {
            // Fewer than two sorted values skip the search and return Normal.
            SPCDistType distType = SPCDistType.Normal;
            if (_chartData.SortDataObj.SortList.Count >= 2)
            {
                double max = 0;
                SPCDistribution dist = null;
                string[] names = Enum.GetNames(typeof(SPCDistType));
                // Every enum member is tried in declaration order; a type wins only if its score
                // is strictly above the best so far, which starts at 0, so ties keep the earlier
                // type.
                for (int i = 0; i < names.Length; ++i)
                {
                    SPCDistType curType = (SPCDistType)Enum.Parse(typeof(SPCDistType), names[i]);
                    dist = TestDistribution(curType, mean, std_dev);
                    if (dist._score > max)
                    {
                        max = dist._score;
                        distType = curType;
                    }
                }
            }
            return distType;
        }

        public SPCDistribution TestDistribution(SPCDistType distType, double mean, double std_dev)
        {
            // _lastSize starts at 0, so the first call with a non-empty list always builds the
            // medians.
            if (_chartData.SortDataObj.SortList.Count != _lastSize)
            {
                _tmed.Clear();
                _tmed = SPCDistFunction.CreateStatMedians(_chartData.SortDataObj.SortList.Count);
                _lastSize = _chartData.SortDataObj.SortList.Count;
            }
            SPCDistribution dist = new SPCDistribution();
            switch (distType)
            {
                // Normal Distribution Fit
                case SPCDistType.Normal:
                    {
                        XForm fp = new XForm(SPCDistFunction.invPhi);
                        // The helper's result is subtracted from 1 and then squared; for example a
                        // returned 0.01 gives 0.99, then 0.9801.
                        dist._ppcc = 1.0 - SPCDistFunction.computePPCC(_chartData.SortDataObj.SortList, _tmed, fp, 0.0);
                        dist._ppcc *= dist._ppcc;
                        dist._mu = mean;
                        dist._sigma = std_dev;
                        dist._ksd = SPCDistFunction.ksone(_chartData.SortDataObj.SortList, distType, dist._mu, dist._sigma, 0);
                        dist._a = dist._alpha = dist._beta = 0;
                        break;
                    }
                // Log-Normal Distribution Fit
                case SPCDistType.LogNormal:
                    {
                        // std_dev is passed by reference here, so the helper may change it, but
                        // only this method's copy is affected.
                        dist._ppcc = SPCDistFunction.TestLogNorm(_chartData.SortDataObj.SortList, _tmed, mean, ref std_dev, dist);
                        break;
                    }
                // Half-Normal Distribution Fit
                case SPCDistType.HalfNormal:
                    {
                        // The remaining fits leave their parameters in dist through the helper and
                        // return the PPCC value.
                        dist._ppcc = SPCDistFunction.TestHalfNorm(_chartData.SortDataObj.SortList, _tmed, mean, std_dev, dist);
                        break;
                    }
                // Exponential Distribution Fit
                case SPCDistType.Exponential:
                    {
                        dist._ppcc = SPCDistFunction.TestExponential(_chartData.SortDataObj.SortList, _tmed, mean, std_dev, dist);
                        break;
                    }
                // Rayleigh Distribution Fit
                case SPCDistType.Rayleigh:
                    {
                        dist._ppcc = SPCDistFunction.TestRayleigh(_chartData.SortDataObj.SortList, _tmed, mean, std_dev, dist);
                        break;
                    }
                // Weibull Distribution Fit
                case SPCDistType.Weibull:
                    {
                        dist._ppcc = SPCDistFunction.TestWeibull(_chartData.SortDataObj.SortList, _tmed, mean, std_dev, dist);
                        break;
                    }
            }
            // Score weights the PPCC at 75% and the KS distance at 25%; for example PPCC 0.98 and
            // KSD 0.1 give 73.5 + 22.5 = 96.
            dist._score = 75.0 * dist._ppcc + 25.0 * (1.0 - dist._ksd);
            return dist;
        }

        protected void Capability(double mean, double std_dev)
        {
            // The 0.00135 and 0.99865 probabilities are the tails beyond ±3 sigma of a normal
            // curve, so LPL and UPL play the role of mean ± 3 sigma for any fitted shape.
            switch (_distributionType)
            {
                case SPCDistType.Normal:
                    {
                        if (_bestFit)
                        {
                            _lpl = SPCDistFunction.invNormal(0.00135, _mu, _sigma);
                            _upl = SPCDistFunction.invNormal(0.99865, _mu, _sigma);
                        }
                        else
                        {
                            _distCp = DPApplication.ComputeCP(_chartData.USL, _chartData.LSL, std_dev);
                            _distCpk = DPApplication.ComputeCPK(_chartData.USL, _chartData.LSL, std_dev, _chartData.Nominal, mean);
                            // This early return skips the percentile formulas below, so LPL and
                            // UPL stay at the 0 that Compute set.
                            return;
                        }
                    } break;
                case SPCDistType.LogNormal:
                    {
                        _lpl = SPCDistFunction.invLogn(0.00135, _a, _mu, _sigma);
                        _upl = SPCDistFunction.invLogn(0.99865, _a, _mu, _sigma);
                    } break;
                case SPCDistType.HalfNormal:
                    {
                        _lpl = SPCDistFunction.invHalfnorm(0.00135, _a, _sigma);
                        _upl = SPCDistFunction.invHalfnorm(0.99865, _a, _sigma);
                    } break;
                case SPCDistType.Exponential:
                    {
                        _lpl = SPCDistFunction.invExpo(0.00135, _a, _alpha);
                        _upl = SPCDistFunction.invExpo(0.99865, _a, _alpha);
                    } break;
                case SPCDistType.Rayleigh:
                    {
                        _lpl = SPCDistFunction.invRayleigh(0.00135, _a, _alpha);
                        _upl = SPCDistFunction.invRayleigh(0.99865, _a, _alpha);
                    } break;
                case SPCDistType.Weibull:
                    {
                        _lpl = SPCDistFunction.invWeibull(0.00135, _a, _alpha, _beta);
                        _upl = SPCDistFunction.invWeibull(0.99865, _a, _alpha, _beta);
                    } break;
            }
            // The zero-width checks give 0 instead of dividing by zero. Example: USL 10, LSL 4,
            // UPL 9, LPL 3 gives Pp = 6 / 6 = 1.
            _distCp = (_upl != _lpl) ? ((_chartData.USL - _chartData.LSL) / (_upl - _lpl)) : 0;
            // With mu 6: Ppl = (4 − 6) / (3 − 6) ≈ 0.667 and Ppu = (10 − 6) / (9 − 6) ≈ 1.333.
            _ppl = (_lpl != _mu) ? ((_chartData.LSL - _mu) / (_lpl - _mu)) : 0;
            _ppu = (_upl != _mu) ? ((_chartData.USL - _mu) / (_upl - _mu)) : 0;
            // For one-sided limits only the upper ratio counts; otherwise the smaller side wins,
            // about 0.667 in the example.
            _distCpk = (_chartData.IsOneSideSpecLimits) ? (_ppu) : Math.Min(_ppl, _ppu);
        }

        protected void EstOutOfSpec()
        {
            // Crossed or equal limits leave no in-spec range, so everything is reported as out of
            // spec.
            if (_chartData.USL <= _chartData.LSL)
            {
                _estOutSpec = 100;
                return;
            }
            double maxT = 0, lowT = 0;

            // With no matching type both values stay 0, which gives 100 below.
            switch (_distributionType)
            {
                case SPCDistType.Normal:
                    {
                        lowT = SPCDistFunction.Normal(_chartData.LSL, _mu, _sigma);
                        maxT = SPCDistFunction.Normal(_chartData.USL, _mu, _sigma);
                    } break;
                case SPCDistType.LogNormal:
                    {
                        lowT = SPCDistFunction.Lognormal(_chartData.LSL, _a, _mu, _sigma);
                        maxT = SPCDistFunction.Lognormal(_chartData.USL, _a, _mu, _sigma);
                    } break;
                case SPCDistType.HalfNormal:
                    {
                        lowT = SPCDistFunction.HalfNormal(_chartData.LSL, _a, _sigma);
                        maxT = SPCDistFunction.HalfNormal(_chartData.USL, _a, _sigma);
                    } break;
                case SPCDistType.Exponential:
                    {
                        lowT = SPCDistFunction.Exponential(_chartData.LSL, _a, _alpha);
                        maxT = SPCDistFunction.Exponential(_chartData.USL, _a, _alpha);
                    } break;
                case SPCDistType.Rayleigh:
                    {
                        lowT = SPCDistFunction.Rayleigh(_chartData.LSL, _a, _alpha);
                        maxT = SPCDistFunction.Rayleigh(_chartData.USL, _a, _alpha);
                    } break;
                case SPCDistType.Weibull:
                    {
                        lowT = SPCDistFunction.Weibull(_chartData.LSL, _a, _alpha, _beta);
                        maxT = SPCDistFunction.Weibull(_chartData.USL, _a, _alpha, _beta);
                    } break;
            }
            // The values are used as cumulative probabilities: the lower tail is F(LSL) and the
            // upper tail is 1 − F(USL). For example 0.01 and 0.98 give 100 × (0.01 + 0.02) = 3
            // percent.
            _estOutSpec = 100.0 * (lowT + 1.0 - maxT);
        }

        /// <summary>
        /// Density at a value using the fitted location and scale; None or any other type gives 0.
        /// </summary>
        public double Density(double value)
        {
            switch (_distributionType)
            {
                case SPCDistType.Normal:
                    return SPCDistFunction.denNormal(value, _mu, _sigma);
                case SPCDistType.LogNormal:
                    return SPCDistFunction.denLognormal(value, _a, _mu, _sigma);
                case SPCDistType.HalfNormal:
                    return SPCDistFunction.denHalfnormal(value, _a, _sigma);
                case SPCDistType.Exponential:
                    return SPCDistFunction.denExpo(value, _a, _alpha);
                case SPCDistType.Rayleigh:
                    return SPCDistFunction.denRayleigh(value, _a, _alpha);
                case SPCDistType.Weibull:
                    return SPCDistFunction.denWeibull(value, _a, _alpha, _beta);
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Returns the quantile of the standardized shape, ignoring the fitted location and scale.
        /// The clamp to [1e-6, 0.999999] keeps the logarithms and inverse normal away from 0 and 1,
        /// where they would be infinite.
        /// </summary>
        public double InvVal(double val)
        {
            if (val < 1.0e-06)
                val = 1.0e-06;
            if (val >= 1.0)
                val = 0.999999;
            switch (_distributionType)
            {
                case SPCDistType.Normal:
                    return SPCDistFunction.invPhi(val, 0.0);
                case SPCDistType.LogNormal:
                    return Math.Exp(_sigma * SPCDistFunction.invPhi(val, 0.0));
                case SPCDistType.HalfNormal:
                    // Maps p into the upper half of the normal curve, so p = 0 maps to the median,
                    // which is 0.
                    return SPCDistFunction.invPhi(0.5 * (val + 1.0), 0.0);
                case SPCDistType.Exponential:
                    // For example p = 0.5 gives −ln 0.5 ≈ 0.693.
                    return -Math.Log(1.0 - val);
                case SPCDistType.Rayleigh:
                    return Math.Sqrt(-Math.Log(1.0 - val));
                case SPCDistType.Weibull:
                    // A zero shape makes the exponent 0, so the result is 1 for every p.
                    return Math.Pow(-Math.Log(1.0 - val), (_beta != 0.0) ? 1.0 / _beta : 0.0);
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// The reverse of InvVal: the cumulative probability of the standardized shape with
        /// location 0 and scale 1. There is no clamping here.
        /// </summary>
        public double InvInvVal(double val)
        {
            switch (_distributionType)
            {
                case SPCDistType.Normal:
                    return SPCDistFunction.Phi(val);
                case SPCDistType.LogNormal:
                    return SPCDistFunction.Lognormal(val, 0, 0, _sigma);
                case SPCDistType.HalfNormal:
                    return SPCDistFunction.HalfNormal(val, 0, 1);
                case SPCDistType.Exponential:
                    // Exponential and Rayleigh are evaluated as Weibull with shape 1 and 2
                    // respectively.
                    return SPCDistFunction.Weibull(val, 0, 1, 1);
                case SPCDistType.Rayleigh:
                    return SPCDistFunction.Weibull(val, 0, 1, 2);
                case SPCDistType.Weibull:
                    return SPCDistFunction.Weibull(val, 0, 1, _beta);
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Call this after the chart variable changes; None makes the next Compute search for the
        /// best type.
        /// </summary>
        public void UpdateDistributionType()
        {
            if (_chartData != null && _chartData.VariableList.Count > 0)
                _distributionType = _chartData.Variable.DistributionType;
            else
                _distributionType = SPCDistType.None;
        }

        public double A { get { return _a; } }
        public double Mu { get { return _mu; } }
        public double Sigma { get { return _sigma; } }
        public double Alpha { get { return _alpha; } }
        public double Beta { get { return _beta; } }
        public double LPL { get { return _lpl; } }
        public double UPL { get { return _upl; } }
        /// <summary>
        /// Pp and Cp return the same field, as do Ppk and Cpk.
        /// </summary>
        public double Pp { get { return _distCp; } }
        public double Ppl { get { return _ppl; } }
        public double Ppu { get { return _ppu; } }
        public double Ppk { get { return _distCpk; } }
        public double PPCC { get { return _ppcc; } }
        public double KSD { get { return _ksd; } }
        public double Score { get { return _score; } }
        public double Cp { get { return _distCp; } }
        public double Cpk { get { return _distCpk; } }
        public double EstOutSpec { get { return _estOutSpec; } }
        /// <summary>
        /// Returns the live list, which is replaced when the sample size changes.
        /// </summary>
        public List<double> Tmed { get { return _tmed; } }
        public SPCDistType DistType { get { return _distributionType; } }
    }
}
