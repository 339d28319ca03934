/*
 * Holds the per-subgroup results that the subgroup chart plots: summary statistics, a label, the
 * transactions behind the subgroup and the outcome of its mean and range tests.
 */
using System;
using System.Collections.Generic;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCSubgroupData
    {
        #region Varibales

        List<DBHandler.Transaction_Data> _transDatas = new List<DBHandler.Transaction_Data>();

        #endregion

        #region properties

        public double Mean { set; get; }
        public double Median { set; get; }
        public double Range { set; get; }
        public double Sigma { set; get; }
        public string Label { set; get; }
        public TestResult TestResult { set; get; }
        public bool HasDataOutTol { set; get; }
        /// <summary>
        /// Returns the same list every time, so callers add the subgroup's records to it directly;
        /// it is never null.
        /// </summary>
        public List<DBHandler.Transaction_Data> TransDatas { get { return _transDatas; } }

        #endregion

        #region constructor
        public SPCSubgroupData()
        {
            // A new subgroup starts with both tests passed and no out-of-tolerance data.
            TestResult = new TestResult();
            HasDataOutTol = false;
        }
        #endregion
    }

    public class TestResult
    {
        #region Variables

        /// <summary>
        /// The detail lists are created with the object and have no setters, so they start empty
        /// and are filled in place.
        /// </summary>
        List<string> _meanTestDetails = new List<string>();
        List<string> _rangeTestDetails = new List<string>();

        #endregion

        #region Properties

        public bool IsMeanTestPassed { get; set; }

        public bool IsRangeTestPassed { get; set; }

        public List<string> MeanTestDetails
        {
            get { return _meanTestDetails; }
        }

        public List<string> RangeTestDetails
        {
            get { return _rangeTestDetails; }
        }

        #endregion

        #region constructor
        public TestResult()
        {
            IsMeanTestPassed = true;
            IsRangeTestPassed = true;
        }
        #endregion
    }
}
