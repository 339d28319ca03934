/*
 * Holds the measured data for one SPC chart. SetData takes variables and transactions, builds one
 * Transaction_Data per transaction for the first variable, and keeps that full list next to a
 * valid list without null or excluded entries. Trimming moves entries out of both lists so the
 * valid count fits whole subgroups within the configured maximum. It records each entry's position
 * so untrimming can put it back. After each change to the valid list the shared SPCSortData object
 * is reset, and Count and SubgroupCount both read the same _count field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCChartData : IDisposable
    {
        #region fields and constructor

        private SPCParameters _parameters = null;
        private List<Variable> _variables = new List<Variable>();
        private List<Transaction> _transactions = new List<Transaction>();
        /// <summary>
        /// Every entry built for the first variable, in transaction order, including excluded ones;
        /// while data is trimmed, the trimmed entries are absent from it.
        /// </summary>
        private List<Transaction_Data> _fullMeasuredTDList = new List<Transaction_Data>();
        /// <summary>
        /// Entries of the full list that are non-null and not excluded; the sort object and Count
        /// are based on this list.
        /// </summary>
        private List<Transaction_Data> _validMeasuredTDList = new List<Transaction_Data>();
        private List<Transaction_Data> _trimmedTDList = new List<Transaction_Data>();
        /// <summary>
        /// Parallel to _trimmedTDList: the index each trimmed entry had in the full list when it
        /// was removed, or -1 if IndexOf did not find it.
        /// </summary>
        private List<int> _trimmedTDIndexes = new List<int>();

        private SPCSortData _sortDataObj = new SPCSortData();
        /// <summary>
        /// Number of valid entries in use; Initial rounds it down to whole subgroups, so it can be
        /// smaller than the valid list.
        /// </summary>
        private int _count = 0;
        private bool _bShowReferenceFeatures = true;
        private bool _bAllComingFromTheSameCNC = false;

        public SPCChartData() { }
        public SPCChartData(SPCParameters parameters)
        {
            _parameters = parameters;
        }
        #endregion

        public void SetData(IEnumerable<Variable> variables, IEnumerable<Transaction> transactions)
        {
            ClearData();

            if (variables != null && transactions != null)
            {
                foreach (var tran in transactions)
                {
                    tran.SubGroupNo = -1;
                }
                _variables.AddRange(variables);
                _transactions.AddRange(transactions);

                if (_variables.Count != 0)
                {
                    // Only the first variable is used, giving one entry per transaction in the
                    // same order as the transactions.
                    var fullTDList = _transactions.Select(p => p.GetTransactionData(_variables[0]));
                    if (fullTDList != null)
                    {
                        _fullMeasuredTDList.AddRange(fullTDList);
                    }
                }

                // The trimmed lists are empty after ClearData, so Initial just rebuilds the valid
                // list from the full list.
                Initial();

                _bAllComingFromTheSameCNC = false;

                if (_validMeasuredTDList.Count != 0)
                {
                    var cncNames = _validMeasuredTDList.Select(p => p.Transaction).Select(q => q.GetTraceValue_Value(TraceDefinitions.Current.RegTraceNameOfCNC.Value)).Distinct().ToList();

                    // True only when the valid entries share exactly one CNC trace value and it is
                    // not null or empty; a mix of one name and null counts as two values and gives
                    // false.
                    _bAllComingFromTheSameCNC = cncNames.Count == 1 && !String.IsNullOrEmpty(cncNames[0]);
                }

            }
        }

        public void Initial()
        {
            UntrimData();
            ClearTestDetails();

            //make it divisible.
            _count -= _count % SPCCalculationParameters.Current.SubgroupParams.RegSubgroupSize.Value;

            // Passes the valid count rounded down to a multiple of the subgroup size, so 23
            // entries with size 5 give 20; UntrimData above had already set the sort object with
            // the unrounded count.
            _sortDataObj.Set(_validMeasuredTDList, _count, true);

        }

        /// <summary>
        /// Appends to the end of both lists without touching the sort object or the trimmed lists,
        /// and sets _count to the valid count without rounding.
        /// </summary>
        public void AddData(Transaction_Data data)
        {
            _fullMeasuredTDList.Add(data);

            if (!data.Exclude)
            {
                _validMeasuredTDList.Add(data);
            }

            _count = _validMeasuredTDList.Count;
        }

        public void UntrimData()
        {
            PullTrimmedDatasBack();

            _sortDataObj.Set(_validMeasuredTDList, _count, true);
        }

        /// <summary>
        /// Trimming always starts from untrimmed data, so calling it twice gives the same result as
        /// calling it once.
        /// </summary>
        public void TrimData()
        {
            //Pull Back
            PullTrimmedDatasBack();

            //Do Trim
            var subgroupParams = SPCCalculationParameters.Current.SubgroupParams;

            // The settings are clamped so subgroup size and minimum are at least 1 and the maximum
            // never falls below the minimum; the minimum matters only through that bound.
            int subgroupSize = Math.Max(1, subgroupParams.RegSubgroupSize.Value);
            int minSubgroupCount = Math.Max(1, subgroupParams.RegMinSubgroups.Value);
            int maxSubgroupCount = Math.Max(minSubgroupCount, subgroupParams.RegMaxSubgroups.Value);

            int subgroupCount = _validMeasuredTDList.Count / subgroupSize;
            subgroupCount = Math.Min(subgroupCount, maxSubgroupCount);
            int totalCount = _validMeasuredTDList.Count - _validMeasuredTDList.Count % subgroupSize;

            // Example: 53 valid entries, size 5 and maximum 8 give subgroupCount 8, totalCount 50
            // and deleteCountFront 10; the tail loop drops the last 3 entries and the front loop
            // the first 10, leaving 40.
            int deleteCountFront = totalCount - subgroupCount * subgroupSize;

            // Entries past the last whole subgroup go first, from the end. Each index is read from
            // the full list just before removal, so it is relative to the list as it stood then.
            for (int i = _validMeasuredTDList.Count - 1; i >= totalCount; i--)
            {
                _trimmedTDList.Add(_validMeasuredTDList[i]);
                int fullIndex = _fullMeasuredTDList.IndexOf(_validMeasuredTDList[i]);
                _trimmedTDIndexes.Add(fullIndex);
                if (fullIndex >= 0) _fullMeasuredTDList.RemoveAt(fullIndex);

                _validMeasuredTDList.RemoveAt(i);
            }

            // The surplus whole subgroups are then taken from the front, always at index 0 of the
            // shrinking valid list.
            for (int i = 0; i < deleteCountFront; i++)
            {
                _trimmedTDList.Add(_validMeasuredTDList[0]);
                int fullIndex = _fullMeasuredTDList.IndexOf(_validMeasuredTDList[0]);
                _trimmedTDIndexes.Add(fullIndex);
                if (fullIndex >= 0) _fullMeasuredTDList.RemoveAt(fullIndex);

                _validMeasuredTDList.RemoveAt(0);
            }

            _count = _validMeasuredTDList.Count;

            _sortDataObj.Set(_validMeasuredTDList, _count, true);
        }

        /// <summary>
        /// Resets the sort object over the whole valid list with a count of 0 and the caller's sort
        /// flag, then returns the size of the resulting sort list; _count is left unchanged.
        /// </summary>
        public int RefreshSortArray(bool _bSort)
        {
            _sortDataObj.Set(_validMeasuredTDList, 0, _bSort);

            return _sortDataObj.SortList.Count;
        }

        private void PullTrimmedDatasBack()
        {
            // Walks the trimmed entries in reverse order of removal, so each index is reinserted
            // into the list in the state it had when that entry left, restoring the original
            // order; -1 or an index past the end appends instead.
            for (int i = _trimmedTDList.Count - 1; i >= 0; i--)
            {
                int fullIndex = _trimmedTDIndexes[i];
                if (fullIndex >= 0 && fullIndex <= _fullMeasuredTDList.Count) _fullMeasuredTDList.Insert(fullIndex, _trimmedTDList[i]);
                else _fullMeasuredTDList.Add(_trimmedTDList[i]);
            }

            _validMeasuredTDList.Clear();
            // The valid list is rebuilt from scratch, so entries whose Exclude flag changed since
            // the last rebuild move in or out here.
            _validMeasuredTDList.AddRange(_fullMeasuredTDList.Where(p => p != null && !p.Exclude).ToList());

            _count = _validMeasuredTDList.Count;

            _trimmedTDList.Clear();
            _trimmedTDIndexes.Clear();
        }

        private void ClearTestDetails()
        {
            foreach (var td in _fullMeasuredTDList.Where(p => p != null))
            {
                td.TestDetails.Clear();
            }
        }

        /// <summary>
        /// Leaves _count, the sort object, the flags and Parameters untouched; SetData relies on
        /// Initial to recompute the count afterwards.
        /// </summary>
        private void ClearData()
        {
            _variables.Clear();
            _transactions.Clear();
            _fullMeasuredTDList.Clear();
            _validMeasuredTDList.Clear();
            _trimmedTDList.Clear();
            _trimmedTDIndexes.Clear();
        }

        #region Properties

        public bool IsValid
        {
            get { return _variables.Count > 0 && _transactions.Count > 0; }
        }

        public Variable Variable
        {
            get
            {
                return (_variables.Count > 0) ? _variables[0] : null;
            }
        }

        public Transaction LastTransaction
        {
            get
            {
                return (_transactions.Count > 0) ? _transactions.LastOrDefault() : null;
            }
        }

        public RFTConditions RFTConditions { get; set; }

        public SPCSortData SortDataObj
        {
            get { return _sortDataObj; }
        }

        /// <summary>
        /// Uses the current subgroup size with no clamping; a Count of 20 with size 5 gives 4.
        /// </summary>
        public int SubgroupCount
        {
            get { return _count / SPCCalculationParameters.Current.SubgroupParams.RegSubgroupSize.Value; }
        }

        public string VariableName
        {
            get
            {
                return (_variables.Count > 0) ? Variable.Variable_Name : null;
            }
        }

        /// <summary>
        /// When _bShowReferenceFeatures is set (it starts true), the Full variant of the name is
        /// returned; the following name properties make the same choice.
        /// </summary>
        public string FeatureName
        {
            get
            {
                return (_variables.Count > 0) ? _bShowReferenceFeatures ? Variable.Feature_Name_Full : Variable.Feature_Name : null;
            }
        }

        public string DimensionName
        {
            get
            {
                return (_variables.Count > 0) ? _bShowReferenceFeatures ? Variable.Dimemsion_Name_Full : Variable.Dimemsion_Name : null;
            }
        }

        public string FeatureVariableName
        {
            get
            {
                return (_variables.Count > 0) ? _bShowReferenceFeatures ? Variable.Feature_Variable_Name_Full : Variable.Feature_Variable_Name : null;
            }
        }

        public string DimensionVariableName
        {
            get
            {
                return (_variables.Count > 0) ? _bShowReferenceFeatures ? Variable.Dimension_Variable_Name_Full : Variable.Dimension_Variable_Name : null;
            }
        }

        public string FeatureOrDimensionName
        {
            get
            {
                return (_variables.Count > 0) ? Variable.Dim_Feature_Name : null;
            }
        }

        public string Dimension_Feature_Variable_Name
        {
            get { return (Variable == null) ? null : _bShowReferenceFeatures ? Variable.Dim_Feature_Variable_Name_Full : Variable.Dim_Feature_Variable_Name; }
        }

        public string PartName
        {
            get { return (Variable == null) ? null : Variable.Part_Dim_Feat.Part.Part_Name; }
        }

        /// <summary>
        /// Gives the first transaction's display name, or the literal NONE when there are no
        /// transactions.
        /// </summary>
        public string TransactionName
        {
            get { return (_transactions.Count > 0) ? _transactions[0].DisplayName : "NONE"; }
        }

        /// <summary>
        /// A missing variable and a null value both read as 0, here and in the limit properties
        /// below.
        /// </summary>
        public double Nominal
        {
            get { return (Variable == null) ? 0 : Variable.Nominal ?? 0; }
        }

        public double UpperTolerance
        {
            get { return (Variable == null) ? 0 : Variable.UpperTolerance ?? 0; }
        }

        public double LowerTolerance
        {
            get { return (Variable == null) ? 0 : Variable.LowerTolerance ?? 0; }
        }

        public double USL
        {
            get { return (Variable == null) ? 0 : Variable.USL ?? 0; }
        }

        public double LSL
        {
            get { return (Variable == null) ? 0 : Variable.LSL ?? 0; }
        }

        public bool IsOneSideSpecLimits
        {
            get { return (Variable == null) ? false : Variable.IsOneSideSpecLimits(); }
        }

        public int Count
        {
            get { return _count; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so any change a caller makes alters this object's
        /// state; the same holds for the three lists below.
        /// </summary>
        public List<Transaction_Data> ValidMeasuredTDList
        {
            get { return _validMeasuredTDList; }
        }

        public List<Transaction_Data> FullMeasuredTDList
        {
            get { return _fullMeasuredTDList; }
        }

        public List<Variable> VariableList
        {
            get { return _variables; }
        }

        public List<Transaction> TransactionList
        {
            get { return _transactions; }
        }

        public SPCParameters Parameters
        {
            // Created on first read when none was set, so this getter never returns null.
            get { return _parameters ?? (_parameters = new SPCParameters()); }
            set { _parameters = value; }
        }

        public bool IsShowReferenceFeatures
        {
            get { return _bShowReferenceFeatures; }
            set { _bShowReferenceFeatures = value; }
        }

        public bool IsAllComingFromTheSameCNC
        {
            get { return _bAllComingFromTheSameCNC; }
        }

        #endregion Properties

        #region IDisposable Members

        protected bool Disposed { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposed is set first, so later calls do nothing. Only an explicit Dispose clears the
        /// test details and the full list; the finalizer passes false and only sets the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                Disposed = true;

                if (disposing)
                {
                    ClearTestDetails();
                    _fullMeasuredTDList.Clear();
                }
            }
        }

        ~SPCChartData()
        {
            Dispose(false);
        }

        #endregion

    }
}
