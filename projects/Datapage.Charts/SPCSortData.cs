/*
 * Keeps a filtered, truncated and optionally value-ordered copy of transaction data and reports
 * its smallest and largest values. Each call to Set rebuilds the list, which SortList, MinValue
 * and MaxValue then read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCSortData
    {
        /// <summary>
        /// sorted data from the smallest to the largest
        /// </summary>
        private List<Transaction_Data> _sortList = new List<Transaction_Data>();

        /// <summary>
        /// Create sorted TD List from original list until len it specified
        /// </summary>
        public void Set(List<Transaction_Data> list, int upto, bool bSort)
        {
            // Clearing first means a null or empty input leaves an empty list, not the previous
            // contents.
            _sortList.Clear();
            if (list == null)
                return;

            list = list.Where(p => p != null && p.Data_Value != null).ToList();
            if (list == null || list.Count == 0)
                return;

            _sortList.AddRange(list);

            // An upto of zero or past the count keeps everything; with 10 items and upto 4,
            // indices 9 down to 4 are removed.
            if (upto == 0 || upto > _sortList.Count)
                upto = _sortList.Count;
            for (int i = _sortList.Count - 1; i >= upto; i--)
                _sortList.RemoveAt(i);

            // Truncation runs before ordering, so the kept items are the first upto of the input,
            // not the smallest.
            if (bSort)
            {
                _sortList = _sortList
                    .OrderBy(p => p.Data_Value)
                    .ToList();
            }
        }

       public List<Transaction_Data> SortList
        {
            get { return _sortList; }
        }

        public double MinValue
        {
            get
            {
                if (_sortList.Count != 0)
                {
                    var dataList = _sortList.Where(p => p.Data_Value != null).ToList();
                    if (dataList.Count > 0)
                        return dataList.Min(p => p.Data_Value.Value);
                }
                // An empty list yields -1 instead of an exception from Min.
                return -1;
            }
        }

        public double MaxValue
        {
            get
            {
                if (_sortList.Count != 0)
                {
                    var dataList = _sortList.Where(p => p.Data_Value != null).ToList();
                    if (dataList.Count > 0)
                        return dataList.Max(p => p.Data_Value.Value);
                }
                return -1;
            }
        }

    }
}
