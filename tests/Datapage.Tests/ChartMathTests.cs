/*
 * Unit tests for the statistical process control math: control chart constant tables, normal
 * distribution functions and densities, specification limits and trimming, distribution fitting
 * with Pp and Ppk, gauge capability, Pareto ordering by spread, and the control-rule tests on
 * individual points. NewVariable, Measure and ChartData build variables, transactions and chart
 * data entirely in memory. They are internal so that RightFirstTimeTests can reuse them. The
 * default tolerance of +0.1 and -0.1 around 10 gives a tolerance width of 0.2, which the expected
 * Pp and Cg formulas use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using Xunit;

namespace Datapage.Tests
{
    public class ChartMathTests
    {
        /// <summary>
        /// Deviations from 10 sum to zero, so the mean is 10.00 and the range is 9.98 to 10.02. The
        /// squares sum to 0.0012, giving a sample sd of sqrt(0.0012/9), about 0.01155.
        /// </summary>
        internal static readonly double[] NormalSample = { 9.98, 10.01, 10.00, 9.99, 10.02, 10.00, 10.01, 9.99, 10.00, 10.00 };

        internal static Variable NewVariable(string name = "X", double nominal = 10.0, double upper = 0.1, double lower = -0.1)
        {
            // The tolerances are offsets around Nominal, so the defaults give a width of 0.1 -
            // (-0.1) = 0.2.
            return new Variable { Variable_Name = name, Feature_Name = "Hole1", Nominal = nominal, UpperTolerance = upper, LowerTolerance = lower };
        }

        internal static List<Transaction> Measure(Variable variable, params double[] values)
        {
            // Hourly steps give every transaction a distinct, increasing time, in the order of the
            // values passed in.
            var start = new DateTime(2024, 1, 1);
            return values.Select((v, i) =>
            {
                var t = new Transaction { Transaction_Name = "T" + i, MeasuringTime = start.AddHours(i), Transaction_Date = start.AddHours(i) };
                // AddData attaches one reading of the variable to the transaction, and later code
                // reads it back through Transaction_Datas and Data_Value.
                t.AddData(variable, v);
                return t;
            }).ToList();
        }

        internal static SPCChartData ChartData(Variable v, params double[] values)
        {
            var data = new SPCChartData();
            data.SetData(new[] { v }, Measure(v, values));
            return data;
        }

        [Fact]
        public void Tables_give_the_control_chart_constants()
        {
            // Constants for a subgroup size of 5.
            Assert.Equal(0.577, SPCTables.A2(5));
            Assert.Equal(2.326, SPCTables.d2(5));
            Assert.Equal(2.115, SPCTables.D4(5));
            Assert.Equal(1.597, SPCTables.D4(19));
            Assert.Equal(1.541, SPCTables.D4(25));
            // Past the tables: A2 falls back to 3/sqrt(n), the others to 0.
            Assert.Equal(0.5, SPCTables.A2(36), 12);
            Assert.Equal(0.0, SPCTables.d2(26));
            Assert.Equal(0.0, SPCTables.D4(26));
            Assert.Equal(0.0, SPCTables.AT2(13));
            // c4(2) = sqrt(2) * Gamma(1) / Gamma(0.5) = sqrt(2/pi), about 0.7979.
            Assert.Equal(0.7979, SPCTables.c_4(2), 4);
        }

        [Fact]
        public void Distribution_functions()
        {
            Assert.Equal(0.5, SPCDistFunction.Phi(0));
            Assert.Equal(0.975, SPCDistFunction.Phi(1.96), 3);
            // Symmetry of the standard normal CDF: Phi(-x) = 1 - Phi(x).
            Assert.Equal(1.0 - SPCDistFunction.Phi(1.0), SPCDistFunction.Phi(-1.0), 12);
            // The 0.975 quantile of N(10, 1) is 10 + 1.96 * 1 = 11.96.
            Assert.Equal(11.96, SPCDistFunction.invNormal(0.975, 10, 1), 2);
            // A zero sigma is clamped: the CDF becomes a step at mu.
            Assert.Equal(1.0, SPCDistFunction.Normal(10.001, 10, 0), 6);
            Assert.Equal(0.0, SPCDistFunction.Normal(9.999, 10, 0), 6);
        }

        [Fact]
        public void Densities_and_large_sample_fits()
        {
            // Below the threshold a Weibull has no density; the half-normal peaks at its
            // threshold at 2/(sigma*sqrt(2*pi)).
            Assert.Equal(0.0, SPCDistFunction.denWeibull(0.5, 1.0, 1.0, 2.0));
            Assert.Equal(2.0 / (0.5 * Math.Sqrt(2 * Math.PI)), SPCDistFunction.denHalfnormal(1.0, 1.0, 0.5), 9);
            // One sigma above the threshold, the peak 2/sqrt(2*pi) is scaled by exp(-0.5).
            Assert.Equal(2.0 / Math.Sqrt(2 * Math.PI) * Math.Exp(-0.5), SPCDistFunction.denHalfnormal(2.0, 1.0, 1.0), 9);

            // From 1000 values on, the plotting positions stay below 1, so the normal fit of a
            // normal sample still gives a meaningful PPCC.
            double[] values = Enumerable.Range(1, 1000).Select(i => SPCDistFunction.invNormal(i / 1001.0, 10, 0.01)).ToArray();
            var prob = new SPCProbability(ChartData(NewVariable(), values), false);
            Assert.True(prob.Compute());
            SPCDistribution dist = prob.TestDistribution(SPCDistType.Normal, 10, 0.01);
            // The upper bound slightly above 1 allows for rounding in the correlation.
            Assert.InRange(dist._ppcc, 0.99, 1.000001);
        }

        [Fact]
        public void Specifications_and_trimming_of_the_readings()
        {
            // No reading is an outlier, so the non-outlier range is the data range, whatever
            // the key set held before.
            var spec = new DPKeyValues();
            // The preset 5.0 shows that the calculation overwrites the key rather than keeping an
            // older value.
            spec.SetValue("LowNonOutlier", 5.0);
            Assert.True(ChartHelper.CaculateSpecifications(ChartData(NewVariable(), NormalSample), spec));
            Assert.Equal(9.98, spec.GetDoubleValue("LowNonOutlier"));
            Assert.Equal(10.02, spec.GetDoubleValue("HighNonOutlier"));

            // Subgroups of 5: 12 readings are trimmed to 10; untrimming puts the last two back
            // in their places.
            double[] values = Enumerable.Range(0, 12).Select(i => 10.0 + i * 0.001).ToArray();
            var data = ChartData(NewVariable(), values);
            data.TrimData();
            Assert.Equal(values.Take(10), data.ValidMeasuredTDList.Select(td => td.Data_Value.Value));
            data.UntrimData();
            Assert.Equal(values, data.FullMeasuredTDList.Select(td => td.Data_Value.Value));
            Assert.Equal(values, data.ValidMeasuredTDList.Select(td => td.Data_Value.Value));
        }

        [Fact]
        public void Probability_fits_a_normal_distribution_and_capability()
        {
            var v = NewVariable();
            var prob = new SPCProbability(ChartData(v, NormalSample), false);
            Assert.True(prob.Compute());
            Assert.Equal(SPCDistType.Normal, prob.DistType);
            double mean = NormalSample.Average();
            double sd = Math.Sqrt(NormalSample.Sum(x => (x - mean) * (x - mean)) / (NormalSample.Length - 1));
            Assert.Equal(mean, prob.Mu, 9);
            // With the sd of about 0.01155, Pp = 0.2 / 0.0693, about 2.887. Ppk may not exceed it,
            // since it also counts the distance of the mean from the nearer limit.
            Assert.Equal(0.2 / (6 * sd), prob.Pp, 3);
            Assert.True(prob.Ppk > 1.0 && prob.Ppk <= prob.Pp);

            SPCDistribution dist = prob.TestDistribution(SPCDistType.Normal, mean, sd);
            // Exact equality: TestDistribution keeps the mu and sigma it is given instead of
            // estimating them again.
            Assert.Equal(mean, dist._mu);
            Assert.Equal(sd, dist._sigma);
            Assert.True(dist._ppcc > 0.9);
        }

        [Fact]
        public void Probability_best_fit_and_no_data()
        {
            var v = NewVariable();
            // With no distribution type preset and the second constructor argument true, Compute
            // must still settle on some type.
            v.DistributionType = SPCDistType.None;
            var prob = new SPCProbability(ChartData(v, NormalSample), true);
            Assert.True(prob.Compute());
            Assert.NotEqual(SPCDistType.None, prob.DistType);

            // Empty chart data makes Compute report failure instead of throwing.
            Assert.False(new SPCProbability(new SPCChartData(), false).Compute());
        }

        [Fact]
        public void Gauge_capability_Cg_and_Cgk()
        {
            var v = NewVariable();
            // The mean is 60.06/6 = 10.01. The squared deviations sum to 0.0004, so s =
            // sqrt(0.0004/5), about 0.00894. That gives Cg = 0.04/0.0537, about 0.745, Cgk = (0.02
            // - 0.01)/0.0268, about 0.373, and AcPercent = 0.01/0.2*100 = 5.
            double[] values = { 10.01, 10.00, 10.02, 10.01, 10.00, 10.02 };
            var gauge = new SPCGaugeCapability();
            Assert.True(gauge.Compute(Measure(v, values), v));
            double mean = values.Average();
            double s = Math.Sqrt(values.Sum(x => (x - mean) * (x - mean)) / (values.Length - 1));
            Assert.Equal(0.2 * 0.2 / (6 * s), gauge.Cg, 9);
            Assert.Equal((0.1 * 0.2 - Math.Abs(mean - 10.0)) / (3 * s), gauge.Cgk, 9);
            Assert.Equal(Math.Round(Math.Abs(mean - 10.0) / 0.2 * 100, 2), gauge.AcPercent);
            // One reading is not enough.
            Assert.False(gauge.Compute(Measure(v, 10.0), v));
        }

        [Fact]
        public void Pareto_orders_variables_by_their_spread()
        {
            var narrow = NewVariable("N");
            var wide = NewVariable("W");
            var single = NewVariable("S");
            // The narrow set has an sd of about 0.0082 and the wide set about 0.077. The
            // single-reading set cannot give a spread.
            var math = new SPCPareto6SigmaMath(new List<SPCChartData>
            {
                ChartData(narrow, 10.00, 10.01, 9.99, 10.00),
                ChartData(wide, 10.05, 9.95, 10.08, 9.92),
                ChartData(single, 10.0)
            });
            Assert.True(math.Compute());
            // Entries are named Feature.Variable and sorted by descending sigma. The
            // single-reading variable is left out.
            Assert.Equal(new[] { "Hole1.W", "Hole1.N" }, math.ParetoArray.Select(p => p.FeatureVariableName));
            Assert.Equal(math.ParetoArray[0].Sigma, math.MaxSigma);
            // With only a variable that has one reading, there is nothing to rank, so Compute
            // fails.
            Assert.False(new SPCPareto6SigmaMath(new List<SPCChartData> { ChartData(single, 10.0) }).Compute());
        }

        [Fact]
        public void Control_rule_tests_flag_points_beyond_the_limits_and_runs()
        {
            var v = NewVariable();
            // CL 10, limits 9.7..10.3: point 2 is beyond UCL; points 3..11 lie above CL (a run of 9).
            var tds = Measure(v, 10.0, 9.9, 10.4, 10.05, 10.05, 10.05, 10.05, 10.05, 10.05, 10.05, 10.05, 10.05)
                .Select(t => t.Transaction_Datas[0]).ToList();
            // The parameter set is built from null and the "ControlTests" name. Its Test0 and
            // Test3 entries are the strings written into TestDetails.
            var parameters = new SPCControlTestsParameters(null, "ControlTests");
            var tests = new SPCAttTests(parameters, SPCChartType.enmIndividualOrMatrix, SPCAttTests.TestType.Mean);

            // The arguments after the list are the UCL, the LCL and the centre line, in that
            // order.
            Assert.True(tests.Calculate(tds.Cast<object>().ToList(), 10.3, 9.7, 10.0));
            Assert.Equal(SPCAttTests.ATTResults.Fail, tests.Results[0]);
            Assert.Equal(SPCAttTests.ATTResults.Fail, tests.Results[3]);
            Assert.False(tds[2].IsTestPassed);
            Assert.Contains(parameters.Test0, tds[2].TestDetails);
            // The Test3 detail only needs to appear on some point from index 3 on.
            Assert.Contains(tds.Skip(3), td => td.TestDetails.Contains(parameters.Test3));
            Assert.Empty(tds[1].TestDetails);

            // A test switched off in the mask is not run.
            parameters.RegMaskInd.Value = 0x3FF & ~1;
            var masked = new SPCAttTests(parameters, SPCChartType.enmIndividualOrMatrix, SPCAttTests.TestType.Mean);
            Assert.True(masked.Calculate(tds.Cast<object>().ToList(), 10.3, 9.7, 10.0));
            Assert.Equal(SPCAttTests.ATTResults.Blank, masked.Results[0]);
            // An empty list of points makes Calculate return false.
            Assert.False(new SPCAttTests(parameters, SPCChartType.enmIndividualOrMatrix, SPCAttTests.TestType.Mean).Calculate(new List<object>(), 1, 0, 0.5));
        }
    }
}
