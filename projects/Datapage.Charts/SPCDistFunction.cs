/*
 * Fits threshold-shifted normal-family and Weibull-family distributions to an ascending sample of
 * Transaction_Data and scores each fit. CreateStatMedians supplies rank plotting positions.
 * computePPCC maps them through an XForm quantile callback and correlates the result with the
 * data, and ksone gives the largest gap between the empirical and model CDFs. Each Test method
 * estimates parameters by moment bisection (lmme, wmme), by root finding on logmle with zeroin, or
 * by percentiles (zanakis). It keeps the better candidate and writes it into the SPCDistribution
 * it is given. A null Data_Value reads as 0, and sort[0] is taken as the minimum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// Holds only static members, and no state is carried between calls apart from the read-only
    /// constants and lookup tables.
    /// </summary>
    public class SPCDistFunction
    {
        #region Fields

        /// <summary>
        /// Fixed factors: the first two are used by TestHalfNorm, the third by TestRayleigh and the
        /// fourth by the normal-family densities, to turn a mean and standard deviation into
        /// threshold and scale values.
        /// </summary>
        private const double k_sqrt1_2pi = 0.6028102749891;
        private const double k_sqrtpi2_1 = 0.7555106397629;
        private const double k_sqrtpi_2 = 1.2533141373155;
        private const double k_sqrt2pi = 2.506628274631;

        /// <summary>
        /// Relative tolerance shared by the stop test in Betacore and the step tolerance in zeroin.
        /// </summary>
        private const double epsilon = 1e-12;
        
        #endregion
                
        #region BetaLogstFnc
        
        /// <summary>
        /// Returns one ascending plotting position in (0,1) per rank. Below 1000 samples, each
        /// position is an estimate of the median of the k-th smallest of size uniform values, the x
        /// where I(x; k, size-k+1) = 0.5. Positions are symmetric, so only the lower half is solved
        /// and then mirrored. Fewer than 2 samples give null, which computePPCC turns into a 0.0
        /// result.
        /// </summary>
        public static List<double> CreateStatMedians(int size)
        {
            if (size < 2)
                return null;

            double[] tmed_array = new double[size];

            List<double> tmed = new List<double>();
            int i;

            // For 1000 or more samples the plain (i+1)/(size+1) positions are used instead of the
            // beta solve. The last one then stays below 1.0.
            if (size >= 1000)
            {
                for (i = 0; i < size; i++)
                {
                    tmed.Add((double)(i + 1) / (size + 1));
                }
                return tmed;
            }

            // The largest of size uniforms has CDF x^size, so its median is 0.5^(1/size), and the
            // smallest mirrors it. For size 2 this gives 0.7071 and 0.2929.
            tmed_array[size - 1] = Math.Pow(0.5, (1.0 / size));
            tmed_array[0] = 1.0 - tmed_array[size - 1];

            if (size == 2)
            {
                tmed.Add(tmed_array[0]);
                tmed.Add(tmed_array[1]);

                return tmed;
            }
            //create temp_size
            double temp_size = (double)size - 1;

            // half rounds up, so for odd size the middle rank writes the same slot twice and the
            // 1-x write wins. For size 3, k=2 fills index 1 from both sides.
            int half = (size + 1) / 2;
            for (int k = 2; k <= half; ++k)
            {
                // Starting guess for rank k. For size 10 and k=2 it is (2-0.3175)/10.365 = 0.1623.
                double x = (k - 0.3175) / (size + 0.365);

                // A single Newton correction. Betainc returns I(x)-0.5, and the divisor is the
                // beta density size*C(size-1,k-1)*x^(k-1)*(1-x)^(size-k), with the binomial factor
                // carried in temp_size.
                x -= Betainc(x, k, size - k + 1.0) / (size * temp_size * Math.Pow(1.0 - x, (size - k)) * Math.Pow(x, (k - 1.0)));

                tmed_array[k - 1] = x;
                tmed_array[size - k] = 1.0 - x;

                // Keeps temp_size equal to C(size-1, k-1) for the next rank. For size 5 it goes 4,
                // then 4*3/2 = 6.
                temp_size *= (double)(size - k) / k;
            }

            for (int j = 0; j < size; ++j)
                tmed.Add(tmed_array[j]);

            return tmed;
        }

        /// <summary>
        /// Returns the regularized incomplete beta I_x(a,b) minus 0.5, so the result is 0 at the
        /// median. Any x outside [0,1] gives 0.0. The endpoints are moved inward by 3E-15 so that
        /// both logarithms below stay finite.
        /// </summary>
        public static double Betainc(double x, double a, double b)
        {
            double bincmp;
            double eps = 3E-15;

            if (x < 0.0 || x > 1.0)
                return 0.0;

            if (x == 0.0)
                x += eps;
            else if (x == 1.0)
                x -= eps;

            // expres is x^a (1-x)^b / B(a,b), built in log space from three Lgamma calls so large
            // a and b do not overflow.
            double expres = Math.Exp(Lgamma(a + b) - Lgamma(a) - Lgamma(b) + a * Math.Log(x) + b * Math.Log(1.0 - x));

            // Below (a+1)/(a+b+2) the continued fraction converges fast for (x,a,b). Otherwise the
            // identity I_x(a,b) = 1 - I_(1-x)(b,a) is used with the arguments swapped.
            if (x < (a + 1.0) / (a + b + 2.0))
            {
                bincmp = expres * Betacore(x, a, b) / a;
                return bincmp - 0.5;
            }
            else
            {
                bincmp = 1.0 - expres * Betacore(1.0 - x, b, a) / b;
                return bincmp - 0.5;
            }
        }

        /// <summary>
        /// Series coefficients for Lgamma. Their order matches the loop, which divides each one by
        /// a value that grows by 1 per term.
        /// </summary>
        private static double[] cof = new double[] { 76.18009173, -86.50532033, 24.01409822, -1.231739516, 0.00120858003, -5.36382E-6 };

        /// <summary>
        /// Approximates ln Gamma(v) for v &gt; 0 as a Stirling-type term plus a six-term rational
        /// series. wmme exponentiates the result to get Gamma values, and Betainc combines three
        /// calls into ln B(a,b). Lgamma(1) and Lgamma(2) come out near 0.
        /// </summary>
        public static double Lgamma(double v)
        {
            double x = v - 1.0;
            double tmp = x + 5.5;
            tmp -= (x + 0.5) * Math.Log(tmp);

            double ser = 1.0;

            for (int j = 0; j < 6; ++j)
            {
                x += 1.0;
                ser += cof[j] / x;
            }

            return (-tmp + Math.Log(2.50662827465 * ser));
        }

        /// <summary>
        /// Evaluates the continued fraction of the incomplete beta by forward recurrence, with an
        /// even and an odd term per pass. Each pass divides by akp so the numbers stay bounded. The
        /// loop stops when successive convergents h1 and aj agree within 4*epsilon relative to h1.
        /// </summary>
        public static double Betacore(double x, double a, double b)
        {
            double aplusb = a + b;
            double aplus1 = a + 1.0;
            double aminus1 = a - 1.0;

            double h0 = 1.0, h1 = 1.0;
            double aj0 = 1.0;
            double d = 1 - aplusb * x / aplus1;
            double aj = 0.0, amp = 1.0;

            while (Math.Abs(h1 - aj) > (4.0 * epsilon * Math.Abs(h1)))
            {
                double amp2 = 2.0 * amp;
                double c = amp * (b - amp) * x / ((aminus1 + amp2) * (a + amp2));
                double hm = h1 + c * h0;
                double akm = d + c * aj0;
                c = -(a + amp) * (aplusb + amp) * x / ((a + amp2) * (aplus1 + amp2));
                double hp = hm + c * h1;
                double akp = akm + c * d;
                aj = h1;
                h0 = hm / akp;
                aj0 = akm / akp;
                h1 = hp / akp;

                // Only the first pass uses the starting denominator d; every later pass needs d =
                // 1.
                if (amp == 1.0)
                    d = 1.0;
                ++amp;
            }

            return h1;
        }

        #endregion BetaLogstFnc

        #region SPCLMDlg

        /// <summary>
        /// Returns 1 minus the Pearson correlation between the data and xform(tmed[i], arg), so 0
        /// means a straight probability plot. For data 2, 4, 6 against quantiles -1, 0, 1 the
        /// correlation is 1 and the result is 0. tmed must have at least sort.Count entries in the
        /// same rank order. Empty data or a null tmed returns 0.0.
        /// </summary>
        public static double computePPCC(List<Transaction_Data> sort, List<double> tmed, XForm xform, double arg)
        {
            if (sort.Count == 0 || tmed == null)
            {
                return 0.0;
            }
            double[] tpos = new double[sort.Count];

            double save = 0.0, save1 = 0.0;
            int i;

            for (i = 0; i < sort.Count; ++i)
            {
                double v = sort[i].Data_Value.HasValue ? sort[i].Data_Value.GetValueOrDefault() : 0.0;

                save += v;

                tpos[i] = xform(tmed[i], arg);
                save1 += tpos[i];
            }

            save /= sort.Count;
            save1 /= sort.Count;

            double sav1 = 0.0, sav2 = 0.0, sav3 = 0.0;

            for (i = 0; i < sort.Count; ++i)
            {
                double t = (sort[i].Data_Value.HasValue ? sort[i].Data_Value.GetValueOrDefault() : 0.0) - save, s = tpos[i] - save1;

                sav1 += t * s;
                sav2 += t * t;
                sav3 += s * s;
            }

            // A zero variance in either column sets the correlation to 0 and the result to 1,
            // instead of dividing by zero.
            double u = sav2 != 0.0 && sav3 != 0.0 ? sav1 / Math.Sqrt(sav2 * sav3) : 0.0;

            return 1.0 - u;
        }

        /// <summary>
        /// Kolmogorov-Smirnov distance: the largest gap between the model CDF at each sorted value
        /// and the empirical step just before it (z) and just after it (s). a1, a2 and a3 are
        /// passed in the order each CDF expects, so their meaning depends on distType. Empty input
        /// returns NaN, and a type not listed returns 0.0.
        /// </summary>
        public static double ksone(List<Transaction_Data> sort, SPCDistType distType, double a1, double a2, double a3)
        {
            double maxdif = 0.0;
            double z = 0.0;

            if (sort.Count == 0)
                return double.NaN;

            double x = sort[0].Data_Value.HasValue ? sort[0].Data_Value.GetValueOrDefault() : 0.0;

            for (int i = 0; i < sort.Count; ++i)
            {
                double t = sort[i].Data_Value.HasValue ? sort[i].Data_Value.GetValueOrDefault() : 0.0;

                double s = ((double)(i + 1)) / sort.Count;

                // A repeated value is not evaluated again, but z and x still advance. For values
                // 1, 1, 2 the model is checked at 1 against steps 0 and 1/3, then at 2 against 2/3
                // and 1.
                if (i == 0 || t != x)
                {
                    double s1;

                    switch (distType)
                    {
                        case SPCDistType.Normal:
                            s1 = Normal(t, a1, a2);
                            break;
                        case SPCDistType.Lognormal:
                            s1 = Lognormal(t, a1, a2, a3);
                            break;
                        case SPCDistType.HalfNormal:
                            s1 = HalfNormal(t, a1, a2);
                            break;
                        case SPCDistType.Exponential:
                            s1 = Exponential(t, a1, a2);
                            break;
                        case SPCDistType.Rayleigh:
                            s1 = Rayleigh(t, a1, a2);
                            break;
                        case SPCDistType.Weibull:
                            s1 = Weibull(t, a1, a2, a3);
                            break;
                        default:
                            return 0.0;
                    }

                    double dif = Math.Max(Math.Abs(z - s1), Math.Abs(s - s1));

                    maxdif = Math.Max(dif, maxdif);
                }
                z = s;
                x = t;
            }

            return maxdif;
        }

        #region distribution functions

        /// <summary>
        /// A non-positive sigma is raised to 1e-8, which makes the CDF a near step at mu.
        /// </summary>
        public static double Normal(double t, double mu, double sigma)
        {
            if (sigma <= 0.0)
                sigma = 0.00000001;

            return Phi((t - mu) / sigma);
        }

        /// <summary>
        /// Three-parameter lognormal CDF with threshold a. At t == a, Math.Log(0) is negative
        /// infinity, and Phi maps that to 0.
        /// </summary>
        public static double Lognormal(double t, double a, double mu, double sigma)
        {
            if (t < a)
                return 0.0;

            if (sigma < 0.00000001)
                sigma = 0.00000001;

            return Phi((Math.Log(t - a) - mu) / sigma);
        }

        /// <summary>
        /// 2*Phi(z)-1 folds the normal onto z &gt;= 0. It gives 0 at t = a and rises toward 1.
        /// </summary>
        public static double HalfNormal(double t, double a, double sigma)
        {
            if (t < a)
                return 0.0;

            if (sigma < 0.00000001)
                sigma = 0.00000001;

            return (2.0 * Phi((t - a) / sigma) - 1.0);
        }

        /// <summary>
        /// Exponential and Rayleigh reuse the Weibull CDF with shape 1 and shape 2, so alpha is the
        /// scale in both.
        /// </summary>
        public static double Exponential(double t, double a, double alpha)
        {
            return Weibull(t, a, alpha, 1.0);
        }

        public static double Rayleigh(double t, double a, double alpha)
        {
            return Weibull(t, a, alpha, 2.0);
        }

        /// <summary>
        /// Computes 1 - exp(-((t-a)/alpha)^beta). A non-positive alpha or beta returns 0, and so
        /// does any t at most 1e-10 above a.
        /// </summary>
        public static double Weibull(double t, double a, double alpha, double beta)
        {
            if (alpha <= 0.0 || beta <= 0.0)
                return 0.0;

            if (t < a || (t - a) < 1E-10)
                return 0.0;

            return 1.0 - Math.Exp(-Math.Pow((t - a) / alpha, beta));
        }

        #endregion distribution functions

        #region goodness of fit

        /// <summary>
        /// Standard normal CDF from a polynomial in |t| raised to the 16th power. Negative t uses
        /// Phi(-t) = 1 - Phi(t). Phi(0) = 1 - 0.5/1 = 0.5.
        /// </summary>
        public static double Phi(double t)
        {
           if (t >= 0.0)
           {
                return 1.0 -
                0.5 / Math.Pow((((((0.000005383 * t + 0.0000488906) * t
                + 0.0000380036) * t + 0.0032776263) * t + 0.0211410061) *
                t + 0.049867347) * t + 1.0, 16.0);
           }
           else
           {
                t = -t;

                return 0.5/Math.Pow( (((((0.000005383*t + 0.0000488906)*t +
                   0.0000380036)*t + 0.0032776263)*t + 0.0211410061)*
                   t + 0.049867347)*t + 1.0, 16.0);

           }
        }

        /// <summary>
        /// Tries up to three lognormal candidates and keeps the one with the lowest score
        /// 75*(1-r)^2 + 25*KS, where r is the plot correlation. The candidates are the lmme moment
        /// fit, zeroin on logmle over thresholds below the minimum, and the chosen a and mu with a
        /// near-zero sigma. It stores a, mu, sigma, KS and r squared in dist, zeroes alpha and
        /// beta, and returns r squared. Fewer than 2 values return 0.0 and leave dist untouched.
        /// </summary>
        public static double TestLogNorm(List<Transaction_Data> sort, List<double> tmed, double mean, ref double sigma, SPCDistribution dist)
        {
            int count = sort.Count;

            if (count < 2)
                return 0.0;

            double a = 0.0, mu = 0.0, sigmux = 0.0;
            double bnd, p0 = 0.0, p1 = 0.0, p2 = 0.0;

            double best_a = 0.0, best_mu = 0.0, best_sigmux = 0.0;
            double t_ksd;
            double t_ppcc, t_score, best_score, best_ksd;
            double xpos;

            XForm xforms;


            xpos = sort[0].Data_Value.HasValue ? sort[0].Data_Value.GetValueOrDefault() : 0.0;

            xforms = lognfun;
            ZIfunc Zfunc = logmle;
            // s_i gives the table value for this sample size used by the moment equation. If lmme
            // finds no bracketed root, a best_score of 1000 makes any finite score from the second
            // candidate win.
            if (lmme(xpos, s_i(count), ref p0, ref p1, ref p2, mean, sigma))
            {
                best_a = p0;
                best_mu = p1;
                best_sigmux = p2;
                // The lognormal plot correlation depends only on the shape (p2 here), because
                // lognfun fixes the threshold and log mean at 0.
                t_ppcc = computePPCC(sort, tmed, xforms, p2);
                best_ksd = SPCDistFunction.ksone(sort, SPCDistType.Lognormal, p0, p1, p2);
                best_score = 75.0 * SQR(t_ppcc) + 25.0 * best_ksd;

                dist._ppcc = 1.0 - t_ppcc;
                t_ksd = best_ksd;
                t_ppcc = 1.0 - t_ppcc;
            }
            else
                best_score = 1000;

            // The threshold search runs from 60 sigmas below the mean up to just under the
            // smallest value, which keeps every v - lambda in logmle positive.
            bnd = xpos - 0.00000001;
            p0 = zeroin(sort, Zfunc, mean - 60.0 * sigma, bnd, ref p1, ref p2, 0.0);
            mu = p1;
            // logmle returns the variance of the logs in its sigma output, so the square root is
            // taken here.
            sigmux = Math.Sqrt(p2);
            t_ppcc = computePPCC(sort, tmed, xforms, sigmux);
            t_ksd = ksone(sort, SPCDistType.Lognormal, p0, mu, sigmux);
            t_score = 75.0 * SQR(t_ppcc) + 25.0 * t_ksd;

            if (t_score < best_score)
            {
                a = p0;
                mu = p1;
                sigmux = Math.Sqrt(p2);

                dist._a = a;
                dist._mu = mu;
                dist._sigma = sigmux;
                t_ksd = ksone(sort, SPCDistType.Lognormal, p0, mu, sigmux);
                t_ppcc = 1.0 - t_ppcc;

                best_ksd = t_ksd;
                best_score = t_score;
            }
            else
            {
                dist._a = best_a;
                dist._mu = best_mu;
                dist._sigma = best_sigmux;
            }

            a = dist._a;
            mu = dist._mu;
            // Third candidate: it keeps the chosen a and mu but uses a near-zero shape. It
            // replaces the result only if its score beats the best so far.
            sigmux = 0.0000001;
            t_ppcc = computePPCC(sort, tmed, xforms, sigmux);
            t_ksd = ksone(sort, SPCDistType.Lognormal, a, mu, sigmux);
            t_score = 75.0 * SQR(t_ppcc) + 25.0 * t_ksd;
            if (t_score < best_score)
            {
                t_ppcc = 1.0 - t_ppcc;
            }
            else
            {
                a = dist._a;
                mu = dist._mu;
                sigmux = dist._sigma;
            }

            // Both measures are recomputed for the parameters that survived, so the stored ppcc
            // and ksd match the stored a, mu and sigma.
            t_ppcc = computePPCC(sort, tmed, xforms, sigmux);
            t_ksd = ksone(sort, SPCDistType.Lognormal, a, mu, sigmux);
            t_ppcc = 1 - t_ppcc;
            dist._ppcc = t_ppcc * t_ppcc;
            dist._a = a;
            dist._mu = mu;
            dist._sigma = sigmux;
            dist._ksd = t_ksd;
            dist._alpha = dist._beta = 0.0;

            return dist._ppcc;
        }

        /// <summary>
        /// Builds two half-normal candidates (threshold a, scale sigma) and keeps the one with the
        /// smaller KS distance. The plot correlation uses standard half-normal quantiles and is
        /// computed once, since shift and scale do not change it. mean and sigma are sample moments
        /// from the caller, and dist._mu is set to mean.
        /// </summary>
        public static double TestHalfNorm(List<Transaction_Data> sort, List<double> tmed, double mean, double sigma, SPCDistribution dist)
        {
            int count = sort.Count;

            if (count < 2)
                return 0.0;

            XForm xform = halfnfun;

            double xpos = sort[0].Data_Value.HasValue ? sort[0].Data_Value.GetValueOrDefault() : 0.0;

            double ppcc = 1.0 - computePPCC(sort, tmed, xform, 0.0);
            dist._a = xpos;

            double ss = 0.0;

            for (int i = 0; i < count; ++i)
            {
                double v = (sort[i].Data_Value.HasValue ? sort[i].Data_Value.GetValueOrDefault() : 0.0) - dist._a;

                ss += v * v;
            }

            // First candidate: the threshold is the smallest value and the scale is the root mean
            // square distance from it. Values 0, 3, 4 give sqrt(25/3) = 2.887.
            dist._sigma = Math.Sqrt(ss / count);

            dist._ksd = SPCDistFunction.ksone(sort, SPCDistType.HalfNormal, dist._a, dist._sigma, 0.0);

            // Second candidate, from the moments: the threshold is mean - sigma/k_sqrt1_2pi,
            // capped at the smallest value, and the scale is sigma*k_sqrtpi2_1.
            double yy = Math.Min(xpos, mean - sigma / k_sqrt1_2pi);
            double zz = sigma * k_sqrtpi2_1;
            double xy = SPCDistFunction.ksone(sort, SPCDistType.HalfNormal, yy, zz, 0.0);

            if (xy < dist._ksd)
            {
                dist._a = yy;
                dist._sigma = zz;
                dist._ksd = xy;
            }

            dist._ksd = SPCDistFunction.ksone(sort, SPCDistType.HalfNormal, dist._a, dist._sigma, 0.0);
            dist._ppcc = SQR(ppcc);
            dist._alpha = dist._beta = 0.0;
            dist._mu = mean;

            return dist._ppcc;
        }

        /// <summary>
        /// Starts from the TestWeibull fit, reads its threshold and scale as exponential
        /// parameters, and compares KS distances with three moment candidates, keeping the
        /// smallest. The plot correlation uses unit exponential quantiles and is taken first, so it
        /// does not depend on which candidate wins. The Weibull shape and plot correlation are
        /// overwritten afterwards.
        /// </summary>
        public static double TestExponential(List<Transaction_Data> sort, List<double> tmed, double mean, double sigma, SPCDistribution dist)
        {
            if (sort.Count < 2)
                return 0.0;

            double xpos = sort[0].Data_Value.HasValue ? sort[0].Data_Value.GetValueOrDefault() : 0.0;

            XForm xform = expofun;
            double ppcc = 1.0 - computePPCC(sort, tmed, xform, 0.0);

            TestWeibull(sort, tmed, mean, sigma, dist);

            dist._ksd = SPCDistFunction.ksone(sort, SPCDistType.Exponential, dist._a, dist._alpha, 0.0);

            // Threshold one Weibull scale below the mean, capped at the smallest value, paired
            // with the sample standard deviation as the scale.
            double yy = Math.Min(xpos, mean - dist._alpha);
            double zz = SPCDistFunction.ksone(sort, SPCDistType.Exponential, yy, sigma, 0.0);

            if (zz < dist._ksd)
            {
                dist._a = yy;
                dist._alpha = sigma;
                dist._ksd = zz;
            }

            // Threshold at the smallest value, with the mean excess over it as the scale.
            yy = xpos;
            zz = mean - xpos;
            double xy = SPCDistFunction.ksone(sort, SPCDistType.Exponential, yy, zz, 0.0);

            if (xy < dist._ksd)
            {
                dist._a = yy;
                dist._alpha = zz;
                dist._ksd = xy;
            }

            int count = sort.Count;
            // Sample-size corrected form of the previous candidate; count >= 2 keeps count-1
            // nonzero. For values 1, 2, 3 (mean 2) the threshold is min(1, (3-2)/2) = 0.5 and the
            // scale is (2-1)*3/2 = 1.5.
            yy = Math.Min(xpos, ((xpos * count) - mean) / (count - 1));
            zz = ((mean - xpos) * count) / (count - 1);
            xy = ksone(sort, SPCDistType.Exponential, yy, zz, 0.0);

            if (xy < dist._ksd)
            {
                dist._a = yy;
                dist._alpha = zz;
                dist._ksd = xy;
            }

            dist._beta = 0.0;
            dist._sigma = sigma;
            dist._mu = mean;
            dist._ppcc = SQR(ppcc);

            return dist._ppcc;
        }

        /// <summary>
        /// Same scheme as TestExponential with shape 2. The Weibull fit, read as Rayleigh threshold
        /// and scale, competes on KS distance against one candidate built from the mean, the
        /// minimum and the sample size.
        /// </summary>
        public static double TestRayleigh(List<Transaction_Data> sort, List<double> tmed, double mean, double sigma, SPCDistribution dist)
        {
            double num = sort.Count;
            if (num < 2)
                return 0.0;

            XForm xform = new XForm(raylfun);
            double ppcc = 1.0 - computePPCC(sort, tmed, xform, 0.0);

            TestWeibull(sort, tmed, mean, sigma, dist);

            dist._ksd = ksone(sort, SPCDistType.Rayleigh, dist._a, dist._alpha, 0.0);

            double num2 = Math.Sqrt(num);

            double tmp = sort[0].Data_Value.HasValue ? sort[0].Data_Value.GetValueOrDefault() : 0.0;
            // The scale is (mean - min) / (k_sqrtpi_2*(1 - 1/sqrt(n))), and the threshold is mean
            // minus k_sqrtpi_2 scales, capped at the minimum. ksone receives the threshold zz
            // first and the scale yy second.
            double yy = (mean - tmp) / (k_sqrtpi_2 - k_sqrtpi_2 / num2);
            double zz = Math.Min(tmp, mean - yy * k_sqrtpi_2);
            double xy = SPCDistFunction.ksone(sort, SPCDistType.Rayleigh, zz, yy, 0.0);

            if (xy < dist._ksd)
            {
                dist._a = zz;
                dist._alpha = yy;
                dist._ksd = xy;
            }
            dist._ppcc = SQR(ppcc);
            dist._beta = 0.0;
            dist._sigma = sigma;
            dist._mu = mean;

            return dist._ppcc;
        }

        /// <summary>
        /// Fits a three-parameter Weibull by bisecting the shape between 0.1 and 100 with wmme. If
        /// no root is bracketed it falls back to zanakis percentiles. Both write a, alpha and beta
        /// straight into dist by ref. It then stores r squared against unit-scale Weibull quantiles
        /// of that shape, plus the KS distance. TestExponential and TestRayleigh call it to seed
        /// their own fits.
        /// </summary>
        public static double TestWeibull(List<Transaction_Data> sort, List<double> tmed, double mean, double sigma, SPCDistribution dist)
        {
            int count = sort.Count;

            if (count < 2)
                return 0.0;

            XForm xform;

            double tmp = sort[0].Data_Value.HasValue ? sort[0].Data_Value.GetValueOrDefault() : 0.0;
            if (!wmme(tmp, 0.1, 100, ref dist._a, ref dist._alpha, ref dist._beta, mean, sigma, count))
                zanakis(sort, ref dist._a, ref dist._alpha, ref dist._beta);

            xform = weibfun;
            dist._ppcc = 1.0 - computePPCC(sort, tmed, xform, dist._beta);
            dist._ksd = ksone(sort, SPCDistType.Weibull, dist._a, dist._alpha, dist._beta);
            dist._ppcc = SQR(dist._ppcc);
            dist._sigma = sigma;
            dist._mu = mean;

            return dist._ppcc;
        }

        /// <summary>
        /// Bisects w = exp(s^2) in (1, 1 + (sigma/(mean-xmin))^2) for a root of w(w-1) - ((sqrt(w)
        /// - exp(si*sqrt(ln w)))*sigma/(mean-xmin))^2. On success v0 is the threshold, v1 the log
        /// mean and v2 the log standard deviation sqrt(ln w). If both ends have the same sign it
        /// returns false and leaves the outputs unchanged.
        /// </summary>
        public static bool lmme(double xmin, double si, ref double v0, ref double v1, ref double v2, double mean, double sigma)
        {
            double bnd1 = 1.00000000001;
            double f_a = bnd1 * (bnd1 - 1.0);
            double tmp = (Math.Sqrt(bnd1) - Math.Exp(si * Math.Sqrt(Math.Log(bnd1)))) * sigma / (mean - xmin);
            f_a -= SQR(tmp);

            double bnd2 = 1.0 + SQR(sigma / (mean - xmin)) - 0.00000001;

            double f_b = bnd2 * (bnd2 - 1.0);
            tmp = (Math.Sqrt(bnd2) - Math.Exp(si * Math.Sqrt(Math.Log(bnd2)))) * sigma / (mean - xmin);
            f_b -= SQR(tmp);

            // root not in bounds
            if (f_a * f_b > 0.0)
                return false;
            double m;
            double v;

            m = (bnd2 + bnd1) / 2.0;
            // f_a stays the value at bnd1, so a sign change against it moves the upper end down.
            // The loop stops when the half-width drops below 1e-11.
            while (Math.Abs(m - bnd1) > 0.00000000001)
            {
                v = m * (m - 1.0);
                tmp = (Math.Sqrt(m) - Math.Exp(si * Math.Sqrt(Math.Log(m)))) * sigma / (mean - xmin);
                v -= SQR(tmp);
                if (v * f_a < 0.0)
                    bnd2 = m;
                else
                {
                    bnd1 = m;
                    f_a = v;
                }
                m = (bnd2 + bnd1) / 2.0;
            }

            // sqrt(m-1) is the coefficient of variation of the lognormal, which gives threshold =
            // mean - sigma/sqrt(m-1). Since sigma = exp(mu)*sqrt(m(m-1)), the log mean follows.
            bnd1 = Math.Sqrt(m - 1.0);
            bnd2 = Math.Sqrt(m);
            v0 = mean - sigma / bnd1;
            v1 = Math.Log(sigma / (bnd1 * bnd2));
            v2 = Math.Sqrt(Math.Log(m));

            return true;
        }

        /// <summary>
        /// Bracketing root finder on [ax, bx]. It keeps b as the best estimate and c across the
        /// sign change, tries inverse quadratic or secant steps and bisects when they are rejected.
        /// It returns b once half the bracket is within tol or f(b) is exactly 0. f(ax) and f(bx)
        /// must differ in sign. a1 and a2 hold func's outputs from its latest call, and A is passed
        /// through unchanged.
        /// </summary>
        public static double zeroin(List<Transaction_Data> sort, ZIfunc func, double ax, double bx, ref double a1, ref double a2, double A)
        {
            double a = ax;
            double b = bx;
            double fa = func(sort, ax, ref a1, ref a2, A);
            double fb = func(sort, bx, ref a1, ref a2, A);
            double fc, c;

            c = a;
            fc = fa;
            while (true)
            {
                double prev_step = b - a, p, q, cb;

                // Swaps so that b holds the end with the smaller |f|.
                if (Math.Abs(fc) < Math.Abs(fb))
                {
                    a = b;
                    b = c;
                    c = a;
                    fa = fb;
                    fb = fc;
                    fc = fa;
                }
                double tol = 2.0 * epsilon * Math.Abs(b) + epsilon / 2.0;

                double new_step = (c - b) / 2.0;

                if (Math.Abs(new_step) <= tol || fb == 0.0)
                    break;

                if (Math.Abs(prev_step) >= tol && Math.Abs(fa) > Math.Abs(fb))
                {
                    double dd;
                    q = c - b;
                    // With two distinct points a secant step is formed; with three, inverse
                    // quadratic interpolation.
                    if (a == c)
                    {
                        p = fb / fa;

                        dd = q * p;

                        cb = 1.0 - p;
                    }
                    else
                    {
                        cb = fa / fc;
                        p = fb / fc;
                        double cf = fb / fa;
                        dd = cf * (q * cb * (cb - p) - (b - a) * (p - 1.0));
                        cb = (cb - 1.0) * (p - 1.0) * (cf - 1.0);
                    }
                    // Makes dd non-negative so that cb alone carries the step direction.
                    if (dd > 0.0)
                        cb = -cb;
                    else
                        dd = -dd;

                    // The interpolated step is accepted only if it stays within three quarters of
                    // the way toward c and is shorter than half the previous step. Otherwise the
                    // bisection step stands.
                    if (dd < 0.75 * q * cb - Math.Abs(tol * cb) / 2.0 && dd < Math.Abs(prev_step * cb / 2.0))
                        new_step = dd / cb;
                }

                // Steps never shrink below tol, so every evaluation moves b by at least that much.
                if (Math.Abs(new_step) < tol)
                {
                    if (new_step > 0.0)
                        new_step = tol;
                    else
                        new_step = -tol;
                }

                a = b;
                fa = fb;
                b += new_step;

                fb = func(sort, b, ref a1, ref a2, A);

                // If the new value has the same sign as fc, the old b becomes the opposite end,
                // which restores the bracket.
                if ((fb > 0.0 && fc > 0.0) || (fb < 0.0 && fc < 0.0))
                {
                    c = a;
                    fc = fa;
                }
            }

            return b;
        }

        /// <summary>
        /// Bisects the Weibull shape beta in [dl, du] for a root of (sigma/(mean-xmin))^2 - (G2 -
        /// G1^2)/((1 - count^(-1/beta))*G1)^2, where Gk = Gamma(1+k/beta). On success v2 is the
        /// shape, v1 = sigma/sqrt(G2 - G1^2) is the scale and v0 = mean - v1*G1 is the threshold.
        /// It returns false with the outputs untouched if the ends do not bracket a root.
        /// </summary>
        public static bool wmme(double xmin, double dl, double du, ref double v0, ref double v1, ref double v2, double mean, double sigma, int count)
        {
            double tmp = (sigma / (mean - xmin));

            double v = SQR(tmp);

            double[] lgam_table = new double[3];
            int j;

            for (j = 0; j < 3; ++j)
            {
                double lgam_res = Lgamma(((j + 1.0) / du) + 1.0);
                // lgam_table[j] holds Gamma(1 + (j+1)/beta); entries 0 and 1 feed the moment
                // formula.
                lgam_table[j] = Math.Exp(lgam_res);
            }
            double result = (1.0 - Math.Pow(count, -1.0 / du)) * lgam_table[0];
            double f_a = v - ((lgam_table[1] - SQR(lgam_table[0])) / SQR(result));

            for (j = 0; j < 3; ++j)
            {
                double lgam_res = Lgamma(((j + 1.0) / dl) + 1.0);
                lgam_table[j] = Math.Exp(lgam_res);
            }

            result = (1.0 - Math.Pow(count, -1.0 / dl)) * lgam_table[0];
            double f_b = v - (lgam_table[1] - SQR(lgam_table[0])) / SQR(result);

            // root not in bounds
            if (f_a * f_b > 0.0)
                return false;

            double inter_res = (du + dl) / 2.0;
            while (Math.Abs(inter_res - dl) > 0.00000001)
            {
                for (j = 0; j < 3; ++j)
                {
                    double lgam_res = Lgamma(((j + 1.0) / inter_res) + 1.0);
                    lgam_table[j] = Math.Exp(lgam_res);
                }
                result = (1.0 - Math.Pow(count, -1.0 / inter_res)) * lgam_table[0];
                double f_res = v - (lgam_table[1] - SQR(lgam_table[0])) / SQR(result);

                // f_b tracks the value at the dl end, so a sign change against it moves du to the
                // midpoint. The loop ends when the half-width is below 1e-8.
                if (f_res * f_b <= 0.0)
                    du = inter_res;
                else
                {
                    dl = inter_res;
                    f_b = f_res;
                }
                inter_res = (du + dl) / 2.0;
            }

            for (j = 0; j < 3; ++j)
            {
                double lgam_res = Lgamma(1.0 + (j + 1.0) / inter_res);
                lgam_table[j] = Math.Exp(lgam_res);
            }

            v2 = inter_res;

            v1 = sigma / Math.Sqrt(lgam_table[1] - SQR(lgam_table[0]));
            v0 = mean - v1 * lgam_table[0];

            return true;
        }

        /// <summary>
        /// Percentile estimates for a Weibull. The threshold comes from the two smallest values and
        /// the largest, the scale from the value at the 63% position, and the shape from the
        /// ratio of the values at about the 97.4% and 16.7% positions. It needs at least 2 values.
        /// </summary>
        public static void zanakis(List<Transaction_Data> sort, ref double p0, ref double p1, ref double p2)
        {
            int count = sort.Count;

            // Indices truncate toward zero. For 10 values they are 9, 1 and (int)(0.63*10) = 6.
            int p90 = (int)(count * 0.97366);
            int p25 = (int)(count * 0.16731);

            double tmp = sort[0].Data_Value.HasValue ? sort[0].Data_Value.GetValueOrDefault() : 0.0;
            p0 = (tmp *
                   (sort[count - 1].Data_Value.HasValue ? sort[count - 1].Data_Value.GetValueOrDefault() : 0.0) -
                   SQR(sort[1].Data_Value.HasValue ? sort[1].Data_Value.GetValueOrDefault() : 0.0)) / ((sort[0].Data_Value.HasValue ? sort[0].Data_Value.GetValueOrDefault() : 0.0) +
                   (sort[count - 1].Data_Value.HasValue ? sort[count - 1].Data_Value.GetValueOrDefault() : 0.0) - 2.0 * (sort[1].Data_Value.HasValue ? sort[1].Data_Value.GetValueOrDefault() : 0.0));

            p1 = (sort[(int)(0.63 * count)].Data_Value.HasValue ? sort[(int)(0.63 * count)].Data_Value.GetValueOrDefault() : 0.0) - p0;

            p2 = 2.989 / Math.Log(((sort[p90].Data_Value.HasValue ? sort[p90].Data_Value.GetValueOrDefault() : 0.0) - p0) / ((sort[p25].Data_Value.HasValue ? sort[p25].Data_Value.GetValueOrDefault() : 0.0) - p0));
        }

        /// <summary>
        /// Finds n in the ascending knumb table by binary search and returns the paired Z1 entry,
        /// interpolating linearly between neighbours. n = 11 averages the entries for 10 and 12 to
        /// give -1.58399. Sizes below 5 or above 1000 are extrapolated from the two end entries.
        /// </summary>
        public static double s_i(int n)
        {
            int i;

            int bot = 0;
            int top = knumb.Length - 1;

            int mid;

            while (top - bot > 1)
            {
                mid = (top + bot) / 2;
                i = knumb[mid];

                if (n > i)
                    bot = mid;
                else if (n < i)
                    top = mid;
                else
                    return (Z1[mid]);
            }

            double d1 = ((double)(n - knumb[bot])) / (knumb[top] - knumb[bot]);

            return ((1.0 - d1) * Z1[bot] + d1 * Z1[top]);
        }
        private static double SQR(double v)
        {
            return (v * v);
        }

        #endregion goodness of fit

        #region inverse formulas

        /// <summary>
        /// Normal quantile that inherits invPhi's double.MinValue and double.MaxValue results for p
        /// outside (0,1).
        /// </summary>
        public static double invNormal(double p, double mu, double sigma)
        {
            return (mu + sigma * invPhi(p, 0.0));
        }

        /// <summary>
        /// Exponential quantile a - alpha*ln(1-p); p = 0.5 gives a + 0.693*alpha. p &lt;= 0 and p
        /// &gt;= 1 return double.MinValue and double.MaxValue as end markers.
        /// </summary>
        public static double invExpo(double p, double a, double alpha)
        {
            if (p <= 0.0)
            {
                return Double.MinValue;
            }
            if (p >= 1.0)
            {
                return Double.MaxValue;
            }
            return (a - alpha * Math.Log(1.0 - p));
        }

        /// <summary>
        /// Inverts the Weibull CDF with shape 2: a + alpha*sqrt(-ln(1-p)).
        /// </summary>
        public static double invRayleigh(double p, double a, double alpha)
        {
            if (p <= 0.0)
            {
                return Double.MinValue;
            }

            if (p >= 1.0)
            {
                return Double.MaxValue;
            }
            return (a + alpha * Math.Sqrt(-Math.Log(1.0 - p)));
        }

        #endregion inverse formulas

        #region density function

        /// <summary>
        /// Normal density with sigma floored at 1e-8 and k_sqrt2pi in the normalizing factor.
        /// </summary>
        public static double denNormal(double v, double mu, double sigma)
        {
            if (sigma < 0.00000001)
                sigma = 0.00000001;

            double a = (v - mu) / sigma;

            return (Math.Exp(-0.5 * a * a) / (sigma * k_sqrt2pi));
        }

        /// <summary>
        /// Density of the threshold lognormal: 0 below a, and the 1/(v-a) factor comes from the
        /// change of variable to log space.
        /// </summary>
        public static double denLognormal(double v, double a, double mu, double sigma)
        {
            if (v < a)
                return 0.0;

            if (sigma < 0.00000001)
                sigma = 0.00000001;

            double b = (Math.Log(v - a) - mu) / sigma;

            return (Math.Exp(-0.5 * b * b) / ((v - a) * sigma * k_sqrt2pi));
        }

        /// <summary>
        /// Twice the normal density at (v-a)/sigma. Values below a are moved to a, so they get the
        /// peak value 2/(sigma*k_sqrt2pi).
        /// </summary>
        public static double denHalfnormal(double v, double a, double sigma)
        {
            double u;

            if (v < a)
                v = a;

            if (sigma < 0.00000001)
                sigma = 0.00000001;

            u = (v - a) / sigma;
            u *= u;
            u = -0.5 * u;
            double tmp = Math.Exp(u);

            double den = sigma * k_sqrt2pi;

            u = 2.0 * tmp;
            u /= den;

            return u;
        }

        /// <summary>
        /// Exponential density (1/alpha)*exp(-(v-a)/alpha), with alpha floored at 1e-8.
        /// </summary>
        public static double denExpo(double v, double a, double alpha)
        {
            if (alpha < 0.00000001)
                alpha = 0.00000001;

            return ((1.0 / alpha) * Math.Exp(-(v - a) / alpha));
        }

        public static double denRayleigh(double v, double a, double alpha)
        {
            return (denWeibull(v, a, alpha, 2));
        }

        /// <summary>
        /// Computes (beta/alpha)*w^(beta-1)*exp(-w^beta) with w = (v-a)/alpha. It is zero below a,
        /// alpha and beta are floored at 1e-8, and denRayleigh is this with beta 2.
        /// </summary>
        public static double denWeibull(double v, double a, double alpha, double beta)
        {
            if (v < a)
                return 0.0;

            if (alpha < 0.00000001)
                alpha = 0.00000001;

            if (beta < 0.00000001)
                beta = 0.00000001;

            double w = (v - a) / alpha;

            return ((beta / alpha) * Math.Pow(w, ((beta - 1.0))) * Math.Exp(-Math.Pow(w, beta)));
        }

        #endregion density function

        #region inverse functions

        /// <summary>
        /// Standard normal quantile from a rational approximation in v = sqrt(-2 ln u), where u is
        /// the smaller tail; the sign is flipped for p &lt; 0.5. The second argument is not read. p
        /// &lt;= 0 and p &gt;= 1 return double.MinValue and double.MaxValue.
        /// </summary>
        public static double invPhi(double p, double useless)
        {
            if (p <= 0.0)
            {
                return Double.MinValue;
            }
            if (p >= 1.0)
            {
                return Double.MaxValue;
            }
            if (p == 0.5)
            {
                return 0.0;
            }
            double u = p > 0.5 ? 1.0 - p : p;

            double v = Math.Sqrt(-2.0 * Math.Log(u));
            double num = (((-4.53642210148E-05 * v - 0.0204231210245) * v - 0.342242088547) * v - 1.0) * v - 0.322232431088;
            double den = (((0.0038560700634 * v + 0.10353775285) * v + 0.531103462366) * v + 0.588581570495) * v + 0.099348462606;
            double w = v + num / den;

            if (p < 0.5)
            {
                w = -w;
            }

            return w;
        }

        /// <summary>
        /// XForm callback for computePPCC. Like halfnfun, expofun, raylfun and weibfun, it maps a
        /// plotting position to a quantile with zero threshold and unit scale, so only the shape
        /// argument can matter; lognfun and weibfun use it.
        /// </summary>
        public static double lognfun(double v, double sigma)
        {
            return (invLogn(v, 0.0, 0.0, sigma));
        }

        public static double invLogn(double p, double a, double mu, double sigma)
        {
            if (p <= 0.0)
            {
                return Double.MinValue;
            }

            if (p >= 1.0)
            {
                return Double.MaxValue;
            }

            if (sigma <= 0.0)
                sigma = 0.00000001;

            return (a + Math.Exp(mu + sigma * invPhi(p, 0.0)));
        }

        /// <summary>
        /// For a trial threshold lamda, sums 1/u, ln u, (ln u)^2 and ln(u)/u over u = v - lamda. mu
        /// becomes the mean log and sigma the variance of the logs, and the return value is the
        /// score zeroin drives to 0. Values equal to lamda are skipped but still counted in n.
        /// </summary>
        public static double logmle(List<Transaction_Data> sort, double lamda, ref double mu, ref double sigma, double useless)
        {
            int n = sort.Count;
            double logmle_res0 = 0.0, logmle_res1 = 0.0, logmle_res2 = 0.0, logmle_res3 = 0.0;

            for (int i = 0; i < n; ++i)
            {
                double v = sort[i].Data_Value.HasValue ? sort[i].Data_Value.GetValueOrDefault() : 0.0;
                double u = v - lamda;
                if (Math.Abs(u) != 0)
                {
                    double lu = Math.Log(u);

                    logmle_res0 += 1.0 / u;
                    logmle_res1 += lu;
                    logmle_res2 += SQR(lu);
                    logmle_res3 += lu / u;
                }
            }

            mu = logmle_res1 / n;
            sigma = logmle_res2 / n - SQR(mu);

            return (logmle_res0 * (logmle_res1 - logmle_res2 + SQR(logmle_res1) / n) - logmle_res3 * n);
        }

        public static double halfnfun(double v, double useless)
        {
            return invHalfnorm(v, 0.0, 1.0);
        }

        /// <summary>
        /// Half-normal quantile taken from the normal quantile at (p+1)/2, so p = 0.5 gives about a
        /// + 0.674*sigma.
        /// </summary>
        public static double invHalfnorm(double p, double a, double sigma)
        {
            if (p <= 0.0)
            {
                return Double.MinValue;
            }

            if (p >= 1.0)
            {
                return Double.MaxValue;
            }

            if (sigma <= 0.0)
                sigma = 0.00000001;

            return (a + sigma * invPhi((p + 1.0) / 2.0, 0.0));
        }

        public static double expofun(double v, double useless)
        {
            return invWeibull(v, 0.0, 1.0, 1.0);
        }

        /// <summary>
        /// Inverts the Weibull CDF as a + alpha*(-ln(1-p))^(1/beta), with alpha and beta floored at
        /// 1e-8. a=0, alpha=1, beta=1 and p=0.5 give ln 2 = 0.693.
        /// </summary>
        public static double invWeibull(double p, double a, double alpha, double beta)
        {
            if (p <= 0.0)
            {
                return Double.MinValue;
            }

            if (p >= 1.0)
            {
                return Double.MaxValue;
            }

            if (alpha <= 0.0)
                alpha = 0.00000001;

            if (beta <= 0.0)
                beta = 0.00000001;

            double res = -(Math.Log(1.0 - p));
            double others = 1.0 / beta;
            double ylog = Math.Pow(res, others);
            return (a + alpha * ylog);
        }

        public static double raylfun(double v, double useless)
        {
            return invWeibull(v, 0.0, 1.0, 2.0);
        }

        public static double weibfun(double v, double beta)
        {
            return invWeibull(v, 0.0, 1.0, beta);
        }

        #endregion inverse functions

        /// <summary>
        /// Ascending sample sizes, paired index for index with Z1. Both arrays hold 42 entries and
        /// must keep the same length and order for s_i.
        /// </summary>
        private static short[] knumb = new short[] { 5, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30, 32, 34, 36, 38, 40, 45, 50, 55, 60, 65, 70, 75, 80, 85, 90, 95, 100, 125, 150, 175, 200, 225, 250, 280, 300, 315, 350, 375, 400, 1000 };

        private static double[] Z1 = new double[] { -1.16296, -1.53875, -1.62923, -1.70338, -1.75699, -1.82003, -1.86748, -1.90969, -1.94767, -1.98216, -2.01371, -2.04276, -2.06967, -2.09471, -2.11812, -2.14009, -2.16078, -2.20772, -2.24907, -2.28598, -2.31928, -2.34958, -2.37736, -2.40299, -2.42677, -2.44894, -2.4697, -2.4892, -2.50759, -2.58634, -2.64925, -2.70148, -2.74604, -2.78485, -2.81918, -2.85572, -2.87777, -2.89327, -2.92651, -2.9481, -2.96818, -3.09053 };
    }
    #endregion SPCLMDlg
}
