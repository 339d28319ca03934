/*
 * Base for Pareto chart handlers. It holds the math object and a list of chart data sets built one
 * per variable.
 */
using System.Collections.Generic;
using Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCParetoChartHandler : SPCChartsHandler
    {
        protected SPCParetoMath _math;
        protected List<SPCChartData> _chartDatas = new List<SPCChartData>();

        public SPCParetoChartHandler(CoordinateInfo info)
            : base(info)
        {
        }
        /// <summary>
        /// Rebuilds _chartDatas so that each entry shares the parameters and the full transaction
        /// list but holds a single variable.
        /// </summary>
        protected void Initial()
        {
            _chartDatas.Clear();
            for (int i = 0; i < _chartData.VariableList.Count; i++)
            {
                SPCChartData data = new SPCChartData(_chartData.Parameters);
                data.SetData(_chartData.VariableList[i].ToList(), _chartData.TransactionList);
                _chartDatas.Add(data);
            }
        }
    }
}
