/*
 * Base for Pareto computations: the constructor copies the given chart data into _dataList, and
 * Compute clears _paretoArray and both totals before calling the overridable Calculate. Calculate
 * here does nothing and returns true, so ParetoArray stays empty and TotalBad stays 0 unless a
 * subclass overrides it.
 */
using System.Collections.Generic;
using System.Windows;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCParetoMath : SPCMathBase
    {
        public static int MAXBARS = 40;

        protected double   _total;
        protected double   _totalBad;
        protected double   _xMin;
        protected double   _xMax;

        protected List<SPCChartData> _dataList = new List<SPCChartData>();
        protected List<SPCParetoData> _paretoArray = new List<SPCParetoData>();

        public SPCParetoMath(List<SPCChartData> dataList)
            : base(null)
        {
            // A null list leaves _dataList empty; otherwise the elements are copied into a new
            // list, so later changes to the caller's list don't affect it.
            if (dataList != null)
            {
                _dataList.AddRange(dataList);
            }
        }

        public override bool Compute()
        {
            _paretoArray.Clear();
            _total = _totalBad = 0;

            return this.Calculate();
        }

        protected virtual bool Calculate()
        {
            return true;
        }

        public List<SPCParetoData> ParetoArray
        {
            get
            {
                return _paretoArray;
            }
        }

        public double TotalBad
        {
            get
            {
                return _totalBad;
            }
        }
    }
}
