using System;
using System.Collections.Generic;
using System.Linq;
using DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCSubgroup : SPCMathBase
    {
        protected double _upperMax;
        protected double _upperMin;
        protected double _lowerMax;
        protected double _lowerMin;

        protected double _xucl;
        protected double _xcl;
        protected double _xlcl;
        protected double _rucl;
        protected double _rcl;
        protected double _rlcl;

        protected double _calculatedXUcl;
        protected double _calculatedXcl;
        protected double _calculatedXLcl;
        protected double _calculatedRUcl;
        protected double _calculatedRcl;
        protected double _calculatedRLcl;

        protected double _sgAvgMean;
        protected double _sgAvgMedian;
        protected double _sgAvgRange;
        protected double _sgAvgStdDev;

        protected double _cp;
        protected double _cpk;
        protected double _cr;
        protected double _pcPercent;
        protected double _sigmaEst;

        protected List<SPCSubgroupData> _subgroups = new List<SPCSubgroupData>();

        protected SPCAttTests _xTests;
        protected SPCAttTests _rTests;
        protected bool _isTestFailed;
        protected bool _isOutOfControlLimits;

        public SPCSubgroup(SPCChartData data) : base(data) { }

        protected bool CreateSubgroup(int subSize, bool moving)
        {
            // When the data is not enough
            if (subSize > 1 && _chartData.Count < SPCCalculationParameters.Current.SubgroupParams.RegMinSubgroups.Value * subSize)
            {
                ExceptionHandler.ThrowException(MSG_DataNotEnough(), true);
                return false;
            }

            _sgAvgMean = 0;
            _sgAvgMedian = 0;
            _sgAvgRange = 0;
            _sgAvgStdDev = 0;
            _subgroups.Clear();
            // Without this reset, a result from an earlier run would stay set to true.
            _isOutOfControlLimits = false; //Always set the value to be false before creating subgroup otherwise always out of control
          
            // The early return leaves the averages at zero and the subgroup list empty.
            if ( _chartData.Count == 0)
                return false;

            // When not create subgroup for line charts
            if (subSize == 0)
            {
                //for moving
                if (moving)
                    return false;

                //for regular
            }

            // When no create subgroup and direct use the data of INSPECTIONS
            if (subSize == 1)
            {
                // With size one, the statistics of the whole data set form a single subgroup. Its
                // TransDatas list stays empty and SubGroupNo is never set.
                DPKeyValues values = new DPKeyValues();
                ChartHelper.CaculateSpecifications(_chartData, values);
                _sgAvgMean = values.GetDoubleValue("Mean", 0);
                _sgAvgMedian = values.GetDoubleValue("Median", 0);
                _sgAvgRange = values.GetDoubleValue("Range", 0);
                _sgAvgStdDev = values.GetDoubleValue("Sigma", 0);
                SPCSubgroupData subgroup = new SPCSubgroupData();
                subgroup.Mean = values.GetDoubleValue("Mean", 0);
                subgroup.Median = values.GetDoubleValue("Median", 0);
                subgroup.Range = values.GetDoubleValue("Range", 0);
                subgroup.Sigma = values.GetDoubleValue("Sigma", 0);
                subgroup.Label = _chartData.ValidMeasuredTDList.Count > 0
                    ? _chartData.ValidMeasuredTDList[0].Transaction.DisplayName : null;
                subgroup.HasDataOutTol = values.GetDoubleValue("Samples Out Spec", 0) > 0;
                _subgroups.Add(subgroup);
                return true;
            }

            // The original data list
            List<Transaction_Data> dataList = new List<Transaction_Data>();
            dataList.AddRange(_chartData.ValidMeasuredTDList);

            // Readh positon
            int readpos = 0;  // Read position
            // In moving mode the loop stops while subSize-1 points are still unread, so every
            // window except possibly the last is full. For example, 10 points with size 3 give 8
            // windows.
            int count = moving ? subSize - 1 : 0;  // Count that not be readed, less than subgroup size

            List<Transaction_Data> subgroupDataList = new List<Transaction_Data>();
            SPCChartData cloneData = new SPCChartData(_chartData.Parameters);
            cloneData.VariableList.Add(_chartData.Variable);
            // The RegMaxSubgroups setting caps how many subgroups are built, and any data past the
            // cap is ignored.
            while (readpos + count < dataList.Count
                && _subgroups.Count < SPCCalculationParameters.Current.SubgroupParams.RegMaxSubgroups.Value)
            {
                subgroupDataList.Clear();
                if (subSize == 0)   // Only one subgroup for line charts
                {
                    // In this branch readpos advances through every point, so all the data forms
                    // one subgroup and the outer loop ends after it.
                    for (int i = 0; i < dataList.Count - count; i++)
                    {
                        subgroupDataList.Add(dataList[readpos]
                         );
                        readpos++;
                    }
                }
                else if (moving)
                {
                    for (int i = 0; i < subSize; i++)
                    {
                        if (readpos + i >= dataList.Count)
                            break;
                        subgroupDataList.Add(dataList[readpos + i]);
                    }
                    // Each window slides forward by one point, so neighbouring moving subgroups
                    // share subSize-1 points.
                    readpos++;
                }
                else
                {
                    // A trailing block smaller than subSize is dropped rather than kept as a short
                    // subgroup.
                    if (readpos + subSize > dataList.Count)
                        break;
                    for (int i = 0; i < subSize; i++)
                    {
                        // To display sub group no on XBar chart tootip
                        dataList[readpos].Transaction.SubGroupNo = _subgroups.Count + 1;
                        subgroupDataList.Add(dataList[readpos]);
                        readpos++;
                    }
                }

                // If no items were gathered, readpos does not change, so the next pass rebuilds
                // the same empty list.
                if (subgroupDataList.Count == 0)
                    continue;
                // A single cloneData object is reused for every subgroup, so its list is cleared
                // first. Otherwise the points of earlier subgroups would leak into this subgroup's
                // statistics.
                cloneData.ValidMeasuredTDList.Clear();
                cloneData.ValidMeasuredTDList.AddRange(subgroupDataList);

                DPKeyValues values = new DPKeyValues();
                ChartHelper.CaculateSpecifications(cloneData, values);

                SPCSubgroupData subgroup = new SPCSubgroupData();
                subgroup.Mean = values.GetDoubleValue("Mean", 0);
                subgroup.Median = values.GetDoubleValue("Median", 0);
                subgroup.Range = values.GetDoubleValue("Range", 0);
                subgroup.Sigma = values.GetDoubleValue("Sigma", 0);
                subgroup.Label = cloneData.ValidMeasuredTDList.Count > 0 ? cloneData.ValidMeasuredTDList[0].Transaction.DisplayName : null;
                subgroup.HasDataOutTol = values.GetDoubleValue("Samples Out Spec", 0) > 0;
                subgroup.TransDatas.AddRange(subgroupDataList);
                _subgroups.Add(subgroup);
            }
            // These are plain averages of the per-subgroup values. Each subgroup counts equally
            // whatever its size, so 2.0 and 4.0 average to 3.0.
            _sgAvgMean = _subgroups.Average(p => p.Mean);
            _sgAvgMedian = _subgroups.Average(p => p.Median);
            _sgAvgRange = _subgroups.Average(p => p.Range);
            _sgAvgStdDev = _subgroups.Average(p => p.Sigma);
            return true;
        }

        protected SPCAttTests CreateMeanTests(SPCChartType chartType)
        {
            _xTests = new SPCAttTests(
                SPCCalculationParameters.Current.ControlTestParams,
                chartType, SPCAttTests.TestType.Mean);
            return _xTests;
        }

        protected SPCAttTests CreateRangeTests(SPCChartType chartType)
        {
            _rTests = new SPCAttTests(
                SPCCalculationParameters.Current.ControlTestParams,
                chartType, SPCAttTests.TestType.Range);
            return _rTests;
        }

        protected void SetData()
        {
            // The working limits are copied from the calculated ones before the test below,
            // because TestOutOfCtrlLimits compares the points against _xucl and _xlcl.
            _xucl = _calculatedXUcl;
            _xlcl = _calculatedXLcl;
            _rucl = _calculatedRUcl;
            _rlcl = _calculatedRLcl;
            _xcl = _calculatedXcl;
            _rcl = _calculatedRcl;
            _isOutOfControlLimits = TestOutOfCtrlLimits();
        }

        protected bool IsChartInControl()
        {
            // A Blank result, meaning the tests were never created, counts as passing. Only an
            // actual Fail takes the chart out of control.
            bool x = IsXTestPassed() != SPCAttTests.ATTResults.Fail;
            bool r = IsRTestPassed() != SPCAttTests.ATTResults.Fail;
            return x && r;
        }
        //  Gets if there are some data nodes out of mean upper and mean lower spec
        protected bool TestOutOfCtrlLimits()
        {
            // Only points that have a value and are not excluded are checked. A point lying
            // exactly on a limit counts as inside.
            return _chartData.ValidMeasuredTDList.Any(td => td != null
                && (td.Data_Value.HasValue && !td.Exclude) && (td.Data_Value > _xucl || td.Data_Value < _xlcl));
        }

        protected void ComputeCapabilityIndics(double mean)
        {
            _cp = DPApplication.ComputeCP(_chartData.USL, _chartData.LSL, _sigmaEst);
            _cpk = DPApplication.ComputeCPK(_chartData.USL, _chartData.LSL, _sigmaEst, _chartData.Nominal, mean);
            // A NaN Cp gives a Cr of 0 rather than NaN. A Cp of 0 gives an infinite Cr.
            _cr = double.IsNaN(_cp) ? 0 : 1 / _cp;
            // Cr is shown as a percentage, so a Cp of 1.25 gives a Cr of 0.8 and a PcPercent of
            // 80.
            _pcPercent = 100 * _cr;
        }

        private SPCAttTests.ATTResults IsXTestPassed()
        {
            if (_xTests == null)
                return SPCAttTests.ATTResults.Blank;
            return _xTests.Failures > 0 ? SPCAttTests.ATTResults.Fail : SPCAttTests.ATTResults.Pass;
        }

        private SPCAttTests.ATTResults IsRTestPassed()
        {
            if (_rTests == null)
                return SPCAttTests.ATTResults.Blank;
            return _rTests.Failures > 0 ? SPCAttTests.ATTResults.Fail : SPCAttTests.ATTResults.Pass;
        }

        #region Properties
        // Summary:
        //     Top of the upper spec limit
        public double UpperMax { get { return _upperMax; } }

        // Summary:
        //     Bottom of the upper spec limit
        public double UpperMin { get { return _upperMin; } }

        // Summary:
        //     Top of the lower spec limit
        public double LowerMax { get { return _lowerMax; } }

        // Summary:
        //     Bottom of the lower spec limit
        public double LowerMin { get { return _lowerMin; } }

        // Summary:
        //     Subgroups are used in variables control charts.
        public List<SPCSubgroupData> Subgroups { get { return _subgroups; } }

        // Summary:
        //     X upper control limt of subgroup
        public double XUcl { get { return _xucl; } }

        // Summary:
        //     Mean of subgroup averages centerline
        public double XCl { get { return _xcl; } }

        // Summary:
        //     X lower control limt of subgroup
        public double XLcl { get { return _xlcl; } }

        // Summary:
        //     R upper control limt of subgroup
        public double RUcl { get { return _rucl; } }

        // Summary:
        //     Sigma centerline of subgroup
        public double RCl { get { return _rcl; } }

        // Summary:
        //     R lower control limt of subgroup
        public double RLcl { get { return _rlcl; } }

        // Summary:
        //     Calculated X Upper Control Limit
        public double CalculatedXUcl { get { return _calculatedXUcl; } }

        // Summary:
        //     Calculated X Centerline
        public double CalculatedXCl { get { return _calculatedXcl; } }

        // Summary:
        //     Calculated X Lower Control Limit
        public double CalculatedXLcl { get { return _calculatedXLcl; } }

        // Summary:
        //     Calculated R Upper Control Limit
        public double CalculatedRUcl { get { return _calculatedRUcl; } }

        // Summary:
        //     Calculated R Centerline
        public double CalculatedRCl { get { return _calculatedRcl; } }

        // Summary:
        //     Calculated R Lower Control Limit
        public double CalculatedRLcl { get { return _calculatedRLcl; } }

        // Summary:
        //     Capability Index
        public double Cp { get { return _cp; } }

        // Summary:
        //     Capability Index
        public double Cpk { get { return _cpk; } }
        public double Cr { get { return _cr; } }
        public double PcPercent { get { return _pcPercent; } }
        // Summary:
        //     The value of estimates inherent variability based on Rbar or Sbar
        public double SigmaEst { get { return _sigmaEst; } }

        public SPCAttTests XTests { get { return _xTests; } }

        public SPCAttTests RTests { get { return _rTests; } }    

        /// <summary>
        /// _isTestFailed is never assigned in this class, so this property stays false unless a
        /// subclass sets the field.
        /// </summary>
        public bool IsTestFailded { get { return _isTestFailed; } }

        public bool IsOutOfControlLimits { get { return _isOutOfControlLimits; } }

        #endregion
    }
}
