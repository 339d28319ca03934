/*
 * Runs up to ten control-chart pattern tests over one ordered series of chart points and writes
 * each point's pass flag and reason text back onto the point objects. A caller builds an instance
 * with the test parameters, the chart type and whether the mean or the range series is tested,
 * then calls Calculate. Calculate first calls Initial to enable tests from a bit mask and reset
 * counters, then reads every point through GetValue and marks hits through AddReason. Results,
 * Failures and the crossing counts keep the state of the latest run for the caller to read
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using DBHandler = Net.DalbeTor.SOLLETIX.Datapage.DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// Runs the control chart tests on the values of a chart (Individual or Subgroup) and collects the failed traces.
    /// Refer the PDF document named "Statistics_SPC_Notes_20090506" about the headline "Tests at a Glance" on page 28
    /// for details.
    /// </summary>
    public class SPCAttTests
    {
        /// <summary>
        /// Size of the results array; index k of Results holds test k as listed in Calculate, and
        /// bit k of the chart's mask enables it.
        /// </summary>
        public const int SPC_NUMBER_OF_ATT_TESTS = 10;

        /// <summary>
        /// Blank marks a test switched off by the mask, which Calculate then skips; Pass is the
        /// state an enabled test starts a run in, and it turns to Fail at most once per run.
        /// </summary>
        public enum ATTResults
        {
            Blank = -1,
            Fail = 0,
            Pass = 1,
        }

        /// <summary>
        /// Chooses which series GetValue reads for a point: the measured value or mean, or the
        /// range-type value.
        /// </summary>
        public enum TestType
        {
            Mean,
            Range,
        }

        /// <summary>
        /// Test thresholds and masks; Initial writes its swaps and clamps back into this object.
        /// </summary>
        private DBHandler.SPCControlTestsParameters _spcAttParams;
        /// <summary>
        /// One entry per test, set again by Initial at the start of every Calculate.
        /// </summary>
        private ATTResults[] _results = new ATTResults[SPC_NUMBER_OF_ATT_TESTS];
        private SPCChartType _chartType = SPCChartType.enmAverageAndRange;
        /// <summary>
        /// Number of sign changes of value minus CL in the last run; Initial resets it.
        /// </summary>
        private ulong _crossings = 0;
        /// <summary>
        /// Bounds for test 9, set only in runs where test 9 is enabled.
        /// </summary>
        private ulong _minCrossings = 0;
        private ulong _maxCrossings = 0;
        /// <summary>
        /// Number of tests that failed in the run, not number of failed points.
        /// </summary>
        private ushort _failures = 0;
        private TestType _testType;

        public SPCAttTests(DBHandler.SPCControlTestsParameters attParams, SPCChartType chartType, TestType testType)
        {
            _spcAttParams = attParams;
            _chartType = chartType;
            _testType = testType;
        }

        /// <summary>
        /// The parameters come from Clone, so Initial's write-backs in the copy go to that cloned
        /// object, and the results are copied into this instance's own array.
        /// </summary>
        public SPCAttTests(SPCAttTests obj)
        {
            _spcAttParams = (DBHandler.SPCControlTestsParameters)obj._spcAttParams.Clone();
            _crossings = obj._crossings;
            _minCrossings = obj._minCrossings;
            _maxCrossings = obj._maxCrossings;
            _failures = obj._failures;
            _chartType = obj._chartType;
            _testType = obj._testType;

            obj._results.CopyTo(_results, 0);
        }

        /// <summary>
        /// Picks the number tested for a point. Individual mean reads Data_Value, with null giving
        /// 0. Individual range reads the subgroup Range. Subgroup mean reads Median for
        /// LottAssaressonChart, otherwise Mean. Subgroup range reads Sigma for
        /// GordonProchownikChart, otherwise Range. A point of the wrong type, or a chart type other
        /// than the two handled, yields 0.
        /// </summary>
        private double GetValue(object obj)
        {
            double value = 0;

            if (_chartType == SPCChartType.enmIndividualOrMatrix)
            {
                if (_testType == TestType.Mean)
                {
                    DBHandler.Transaction_Data transactionData = obj as DBHandler.Transaction_Data;
                    if (transactionData != null)
                    {
                        value = transactionData.Data_Value ?? 0;
                    }
                }
                else if (_testType == TestType.Range)
                {
                    SPCSubgroupData dataObj = obj as SPCSubgroupData;
                    if (dataObj != null)
                    {
                        value = dataObj.Range;
                    }
                }
            }
            else if (_chartType == SPCChartType.enmAverageAndRange)
            {
                SPCSubgroupData dataObj = obj as SPCSubgroupData;
                if (dataObj != null)
                {
                    if (_testType == TestType.Mean)
                    {
                        if (DBHandler.SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value ==
                            SUBChartType.LottAssaressonChart)
                        {
                            value = dataObj.Median;
                        }
                        else
                        {
                            value = dataObj.Mean;
                        }
                    }
                    else if (_testType == TestType.Range)
                    {
                        if (DBHandler.SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value ==
                            SUBChartType.GordonProchownikChart)
                        {
                            value = dataObj.Sigma;
                        }
                        else
                        {
                            value = dataObj.Range;
                        }
                    }
                }
            }

            return value;
        }
        /// <summary>
        /// Records a reason that marks the point as failed.
        /// </summary>
        private void AddReason(object obj, string reason)
        {
            AddReason(obj, reason, false);
        }
        /// <summary>
        /// Sets the point's pass flag for the tested series and adds the reason text only once, so
        /// overlapping windows leave one entry. The flag is overwritten on every call, so the last
        /// call on a point decides it. Individual mean points are Transaction_Data; every other
        /// case expects SPCSubgroupData, and objects of another type are ignored.
        /// </summary>
        private void AddReason(object obj, string reason, bool isPassed)
        {
            if (_chartType == SPCChartType.enmIndividualOrMatrix && _testType == TestType.Mean)
            {
                DBHandler.Transaction_Data transactionData = obj as DBHandler.Transaction_Data;
                if (transactionData != null)
                {
                    transactionData.IsTestPassed = isPassed;
                    if (!transactionData.TestDetails.Contains(reason))
                    {
                        transactionData.TestDetails.Add(reason);
                    }
                }
            }
            else
            {
                SPCSubgroupData dataObj = obj as SPCSubgroupData;
                if (dataObj != null)
                {
                    if (_testType == TestType.Mean)
                    {
                        dataObj.TestResult.IsMeanTestPassed = isPassed;
                        if (!dataObj.TestResult.MeanTestDetails.Contains(reason))
                        {
                            dataObj.TestResult.MeanTestDetails.Add(reason);
                        }
                    }
                    else
                    {
                        dataObj.TestResult.IsRangeTestPassed = isPassed;
                        if (!dataObj.TestResult.RangeTestDetails.Contains(reason))
                        {
                            dataObj.TestResult.RangeTestDetails.Add(reason);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for a null or empty list or missing parameters; otherwise marks failed
        /// points and fills Results, Failures and crossing counts. Each run counts crossings
        /// afresh.
        /// </summary>
        public bool Calculate(List<object> objList, double ucl, double lcl, double cl)
        {
            if (objList == null)
            {
                return false;
            }

            if (objList.Count == 0)
            {
                return false;
            }

            if (!Initial())
            {
                return false;
            }

            // Upper and lower sigma widths are taken separately as a third of UCL minus CL and of
            // CL minus LCL, so unequal limits give unequal bands. Example: UCL 13, CL 10, LCL 4
            // give widths 1 and 2, so +2σ is 12, −2σ is 6, +1σ is 11 and −1σ is 8.
            double sigmaMinus2 = (ucl - cl) / 3;
            double sigmaMinus1 = (cl - lcl) / 3;
            double sigmaPlus2 = cl + 2 * sigmaMinus2;
            double sigmaMinus2_1 = cl - 2 * sigmaMinus1;
            double sigmaPlus1 = cl + sigmaMinus2;
            double sigmaMinus1_1 = cl - sigmaMinus1;
            // samplesAbove counts out-of-limit points over the whole run, not a consecutive
            // streak. side holds the sign of the previous point against CL. samplesInside counts
            // points inside the 1σ band for tests 7 and 8.
            int samplesAbove = 0;
            int side = 0;
            int samplesInside = 0;
            int inner2_3, outer2_3;

            // Test 0 is points beyond the 3 sigma limits
            // Test 1 is points beyond the 2 sigma limits on the same side of CL
            // Test 2 is points beyond the 1 sigma limits on the same side of CL
            // Test 3 is consecutive points on the same side of CL
            // Test 4 is consecutive points within the 1 sigma limits
            // Test 5 is consecutive points outside the 1 sigma limits
            // Test 6 is consecutive points continuously increasing or decreasing
            // Test 7 is too few points within the 1 sigma limits
            // Test 8 is too many points within the 1 sigma limits
            // Test 9 is crossings of CL outside n/2 +- 2/3 x sqrt (n)

            int i, j, direction, tmp1;
            // Each index i starts the windows of tests 1 to 6; a window is tried only if it fits
            // inside the list, so the last points start no window.
            for (i = 0; i < objList.Count; i++)
            {
                if (_results[0] != ATTResults.Blank)
                {
                    // Out of 3 sigma
                    if (GetValue(objList[i]) < lcl || GetValue(objList[i]) > ucl)
                    {
                        // Out-of-limit points before the RegT0-th one get the reason marked as
                        // passed, and the RegT0-th and later ones fail. Example: RegT0 2 with
                        // out-of-limit points at indexes 3 and 7 leaves index 3 passed and fails
                        // at index 7.
                        if (++samplesAbove >= _spcAttParams.RegT0.Value)
                        {
                            AddReason(objList[i], DBHandler.SPCCalculationParameters.Current.ControlTestParams.Test0);

                            if (_results[0] == ATTResults.Pass)
                            {
                                _results[0] = ATTResults.Fail;
                                _failures++;
                            }
                        }
                        else
                        {
                            // Recorded as passed so that cpk values match between two charts.
                            AddReason(objList[i], DBHandler.SPCCalculationParameters.Current.ControlTestParams.Test0, true);
                        }
                    }
                }

                // In the RegOf1 points from i, those below −2σ and those above +2σ are counted
                // separately; either side reaching RegT1 fails the test and marks only that side's
                // points. Example with +2σ 12, RegT1 2, RegOf1 3: values 12.5, 9, 12.2 give two
                // points above, so 12.5 and 12.2 get the reason.
                if (_results[1] != ATTResults.Blank && i + _spcAttParams.RegOf1.Value <= objList.Count)
                {
                    inner2_3 = 0;
                    outer2_3 = 0;
                    for (j = 0; j < _spcAttParams.RegOf1.Value; j++)
                    {
                        if (GetValue(objList[i + j]) < sigmaMinus2_1)
                        {
                            inner2_3++;
                        }
                        else if (GetValue(objList[i + j]) > sigmaPlus2)
                        {
                            outer2_3++;
                        }
                    }

                    if (inner2_3 >= _spcAttParams.RegT1.Value || outer2_3 >= _spcAttParams.RegT1.Value)
                    {
                        // Each test raises _failures only on its first change from Pass to Fail,
                        // so Failures counts failed tests, at most ten.
                        if (_results[1] == ATTResults.Pass)
                        {
                            _results[1] = ATTResults.Fail;
                            _failures++;
                        }

                        if (inner2_3 >= _spcAttParams.RegT1.Value)
                        {
                            for (j = 0; j < _spcAttParams.RegOf1.Value; j++)
                            {
                                if (GetValue(objList[i + j]) < sigmaMinus2_1)
                                {
                                    AddReason(objList[i + j], DBHandler.SPCCalculationParameters.Current.ControlTestParams.Test1);
                                }
                            }
                        }

                        if (outer2_3 >= _spcAttParams.RegT1.Value)
                        {
                            for (j = 0; j < _spcAttParams.RegOf1.Value; j++)
                            {
                                if (GetValue(objList[i + j]) > sigmaPlus2)
                                {
                                    AddReason(objList[i + j], DBHandler.SPCCalculationParameters.Current.ControlTestParams.Test1);
                                }
                            }
                        }
                    }
                }

                // Test 2 repeats the test 1 logic with the 1σ lines and RegT2 of RegOf2.
                if (_results[2] != ATTResults.Blank && i + _spcAttParams.RegOf2.Value <= objList.Count)
                {
                    inner2_3 = 0;
                    outer2_3 = 0;
                    for (j = 0; j < _spcAttParams.RegOf2.Value; j++)
                    {
                        if (GetValue(objList[i + j]) < sigmaMinus1_1)
                        {
                            inner2_3++;
                        }
                        else if (GetValue(objList[i + j]) > sigmaPlus1)
                        {
                            outer2_3++;
                        }
                    }

                    if (inner2_3 >= _spcAttParams.RegT2.Value || outer2_3 >= _spcAttParams.RegT2.Value)
                    {
                        if (_results[2] == ATTResults.Pass)
                        {
                            _results[2] = ATTResults.Fail;
                            _failures++;
                        }

                        if (inner2_3 >= _spcAttParams.RegT2.Value)
                        {
                            for (j = 0; j < _spcAttParams.RegOf2.Value; j++)
                            {
                                if (GetValue(objList[i + j]) < sigmaMinus1_1)
                                {
                                    AddReason(objList[i + j], DBHandler.SPCCalculationParameters.Current.ControlTestParams.Test2);
                                }
                            }
                        }

                        if (outer2_3 >= _spcAttParams.RegT2.Value)
                        {
                            for (j = 0; j < _spcAttParams.RegOf2.Value; j++)
                            {
                                if (GetValue(objList[i + j]) > sigmaPlus1)
                                {
                                    AddReason(objList[i + j], DBHandler.SPCCalculationParameters.Current.ControlTestParams.Test2);
                                }
                            }
                        }
                    }
                }

                // Test 3 needs all RegT3 points strictly on one side of CL. A point equal to CL
                // counts on neither side, so a window holding one cannot fail, and the loop stops
                // early once both sides have appeared.
                if (_results[3] != ATTResults.Blank && i + _spcAttParams.RegT3.Value <= objList.Count)
                {
                    inner2_3 = 0;
                    outer2_3 = 0;
                    for (j = 0; j < _spcAttParams.RegT3.Value; j++)
                    {
                        if (GetValue(objList[i + j]) < cl)
                        {
                            inner2_3++;
                        }
                        else if (GetValue(objList[i + j]) > cl)
                        {
                            outer2_3++;
                        }

                        if (inner2_3 > 0 && outer2_3 > 0)
                        {
                            break;
                        }
                    }

                    if (inner2_3 == _spcAttParams.RegT3.Value || outer2_3 == _spcAttParams.RegT3.Value)
                    {
                        if (_results[3] == ATTResults.Pass)
                        {
                            _results[3] = ATTResults.Fail;
                            _failures++;
                        }

                        // Only the last point of the window gets the reason, so in a longer run
                        // each point from the RegT3-th onward is marked as a window ends on it.
                        AddReason(objList[i + _spcAttParams.RegT3.Value - 1], DBHandler.SPCCalculationParameters.Current.ControlTestParams.Test3);
                    }
                }
                // Test 4 counts consecutive points inside the 1σ band, both ends included, and
                // stops at the first point outside; all RegT4 points of a full run get the reason.
                if (_results[4] != ATTResults.Blank && i + _spcAttParams.RegT4.Value <= objList.Count)
                {
                    inner2_3 = 0;
                    for (j = 0; j < _spcAttParams.RegT4.Value; j++)
                    {
                        if (GetValue(objList[i + j]) < sigmaMinus1_1 || GetValue(objList[i + j]) > sigmaPlus1)
                        {
                            break;
                        }

                        inner2_3++;
                    }

                    if (inner2_3 == _spcAttParams.RegT4.Value)
                    {
                        if (_results[4] == ATTResults.Pass)
                        {
                            _results[4] = ATTResults.Fail;
                            _failures++;
                        }

                        for (j = 0; j < _spcAttParams.RegT4.Value; j++)
                        {
                            AddReason(objList[i + j], DBHandler.SPCCalculationParameters.Current.ControlTestParams.Test4);
                        }
                    }
                }
                // Test 5 is the reverse: consecutive points strictly outside the 1σ band, on
                // either side, stopping at the first point inside.
                if (_results[5] != ATTResults.Blank && i + _spcAttParams.RegT5.Value <= objList.Count)
                {
                    inner2_3 = 0;
                    for (j = 0; j < _spcAttParams.RegT5.Value; j++)
                    {
                        if (GetValue(objList[i + j]) >= sigmaMinus1_1 && GetValue(objList[i + j]) <= sigmaPlus1)
                        {
                            break;
                        }

                        inner2_3++;
                    }

                    if (inner2_3 == _spcAttParams.RegT5.Value)
                    {
                        if (_results[5] == ATTResults.Pass)
                        {
                            _results[5] = ATTResults.Fail;
                            _failures++;
                        }

                        for (j = 0; j < _spcAttParams.RegT5.Value; j++)
                        {
                            AddReason(objList[i + j], DBHandler.SPCCalculationParameters.Current.ControlTestParams.Test5);
                        }
                    }
                }

                // The direction comes from the first step, and the first two points open the run.
                // Zero steps extend it; any nonzero step against the direction ends it. A window
                // of two or more points keeps i + 1 inside the list. Example with RegT6 4: values
                // 1, 2, 2, 3 fail, with the reason on the value 3. If the first two values are
                // equal, the direction is 0 and any later nonzero step ends the run.
                if (_results[6] != ATTResults.Blank && i + _spcAttParams.RegT6.Value <= objList.Count)
                {
                    direction = DPApplication.Sign(GetValue(objList[i + 1]) - GetValue(objList[i]));

                    inner2_3 = 2;
                    for (j = 2; j < _spcAttParams.RegT6.Value; j++)
                    {
                        tmp1 = DPApplication.Sign(GetValue(objList[i + j]) - GetValue(objList[i + j - 1]));
                        if (tmp1 != 0 && tmp1 != direction)
                        {
                            break;
                        }

                        inner2_3++;
                    }

                    if (inner2_3 == _spcAttParams.RegT6.Value)
                    {
                        if (_results[6] == ATTResults.Pass)
                        {
                            _results[6] = ATTResults.Fail;
                            _failures++;
                        }

                        AddReason(objList[i + _spcAttParams.RegT6.Value - 1], DBHandler.SPCCalculationParameters.Current.ControlTestParams.Test6);
                    }
                }

                // For test 9, every change of the sign of value minus CL is counted. A point
                // exactly on CL has sign 0, so reaching it and leaving it count separately.
                // Example with CL 10: values 11, 10, 9 give two crossings.
                tmp1 = DPApplication.Sign(GetValue(objList[i]) - cl);
                if (i == 0)
                {
                    side = tmp1;
                }
                else if (tmp1 != side)
                {
                    _crossings++;
                    side = tmp1;
                }

                // The 1σ band here includes both boundaries, as in test 4.
                if (GetValue(objList[i]) <= sigmaPlus1 && GetValue(objList[i]) >= sigmaMinus1_1)
                {
                    samplesInside++;
                }
            }

            // Percentage of points inside the 1σ band. Test 7 fails when it is at most RegT7, and
            // test 8 when it is above RegT8. Example: 12 of 20 points inside gives 60, which fails
            // test 7 only if RegT7 is 60 or more.
            double tmp2 = samplesInside * 100.0 / objList.Count;
            if (_results[7] != ATTResults.Blank)
            {
                if (_results[7] == ATTResults.Pass)
                {
                    if (tmp2 <= _spcAttParams.RegT7.Value)
                    {
                        _results[7] = ATTResults.Fail;
                        _failures++;
                    }
                }
            }
            if (_results[8] != ATTResults.Blank)
            {
                if (_results[8] == ATTResults.Pass)
                {
                    if (tmp2 > _spcAttParams.RegT8.Value)
                    {
                        _results[8] = ATTResults.Fail;
                        _failures++;
                    }
                }
            }
            if (_results[9] != ATTResults.Blank)
            {
                // Test 9 allows n/2 ± 2/3·√n crossings, with each bound cut to a whole number by
                // the cast. Example: 25 points give 12.5 ± 3.33, so 9 to 15 crossings pass.
                _maxCrossings = (ulong)(objList.Count / 2.0 + 2.0 / 3.0 * Math.Sqrt(objList.Count));
                _minCrossings = (ulong)(objList.Count / 2.0 - 2.0 / 3.0 * Math.Sqrt(objList.Count));

                if (_results[9] == ATTResults.Pass)
                {
                    if (_crossings < _minCrossings || _crossings > _maxCrossings)
                    {
                        _results[9] = ATTResults.Fail;
                        _failures++;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false without parameters. Otherwise it enables test k when bit k of the
        /// individual or subgroup mask is set; mask 5 (binary 101) enables tests 0 and 2. It then
        /// resets the failure and crossing counts, orders the test 1 and 2 pairs so the count never
        /// exceeds the window, and clamps the test 7 and 8 percentages to 0..100.
        /// </summary>
        private bool Initial()
        {
            if (_spcAttParams == null)
            {
                return false;
            }

            int i = 0;
            int mask = 1;
            while (i < SPC_NUMBER_OF_ATT_TESTS)
            {
                if (_chartType == SPCChartType.enmIndividualOrMatrix)
                {
                    _results[i] = (Convert.ToBoolean((int)_spcAttParams.RegMaskInd.Value & mask) ? ATTResults.Pass : ATTResults.Blank);
                }
                else if (_chartType == SPCChartType.enmAverageAndRange)
                {
                    _results[i] = (Convert.ToBoolean((int)_spcAttParams.RegMaskSub.Value & mask) ? ATTResults.Pass : ATTResults.Blank);
                }

                i++;
                mask <<= 1;
            }

            _failures = 0;
            _crossings = 0;

            // We need to see if T1 > OF1 swap the values
            int swap = 0;
            // A required count above its window length could never be met; the swap turns RegT1 5
            // with RegOf1 3 into 3 of 5.
            if (_spcAttParams.RegT1.Value > _spcAttParams.RegOf1.Value)
            {
                swap = (int)_spcAttParams.RegT1.Value;
                _spcAttParams.RegT1.Value = (int)_spcAttParams.RegOf1.Value;
                _spcAttParams.RegOf1.Value = swap;
            }

            if (_spcAttParams.RegT2.Value > _spcAttParams.RegOf2.Value)
            {
                swap = (int)_spcAttParams.RegT2.Value;
                _spcAttParams.RegT2.Value = (int)_spcAttParams.RegOf2.Value;
                _spcAttParams.RegOf2.Value = swap;
            }

            if (_spcAttParams.RegT7.Value < 0)
            {
                _spcAttParams.RegT7.Value = 0;
            }
            if (_spcAttParams.RegT7.Value > 100)
            {
                _spcAttParams.RegT7.Value = 100;
            }

            if (_spcAttParams.RegT8.Value < 0)
            {
                _spcAttParams.RegT8.Value = 0;
            }
            if (_spcAttParams.RegT8.Value > 100)
            {
                _spcAttParams.RegT8.Value = 100;
            }

            return true;
        }

        /// <summary>
        /// Returns the internal array itself, so a later Calculate on this instance changes what a
        /// caller holds.
        /// </summary>
        public ATTResults[] Results { get { return _results; } }
        public ulong Crossings { get { return _crossings; } }
        public ulong MinCrossings { get { return _minCrossings; } }
        public ulong MaxCrossings { get { return _maxCrossings; } }
        public ushort Failures { get { return _failures; } }
    }
}
