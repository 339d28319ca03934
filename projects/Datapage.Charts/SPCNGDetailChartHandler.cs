/*
 * Supplies the column data for a chart of the variables with the most nonconforming results. It
 * builds one single-section column per variable and relies on the stacked column handler for the
 * range and drawing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using DBHandler;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCNGDetailChartHandler : SPCColumnChartHandler
    {
        public SPCNGDetailChartHandler(CoordinateInfo coorInfo)
            : base(coorInfo)
        {
        }

        protected override bool FillDataSource()
        {
            List<Variable> list = CalOutTol.SortVariablesByNGCount(_chartData.VariableList, _chartData.TransactionList);
            if (list == null || list.Count == 0)
            {
                // A null or empty result makes GetParameters return false.
                return false;
            }
            // Takes at most the first ten variables of the sorted list, and a count for each.
            List<Variable> variablesSource = list.Take(10).ToList();
            List<int> list_counts = variablesSource.Select(p => p.GetNogoodCount(_chartData.TransactionList)).ToList();
            for (int i = 0; i < list_counts.Count; i++)
            {
                SPCGeneralColumnData model = new SPCGeneralColumnData();
                model.Label = variablesSource[i].Dim_Feature_Variable_Name;

                // One section per column, so the column's height is the count itself.
                model.SectionList.Add(new SPCColumnSection(list_counts[i], Colors.Yellow, null));
                _columnDatas.Add(model);
            }

            return true;
        }

        protected override void SetParameter(SPCColumnChartParameters parameter)
        {
            // This runs before AddChart reads these settings, so counts are shown on the columns
            // and X labels stay horizontal. The values are written into the chart data's parameter
            // objects.
            parameter.RegIsShowTextOnColumn.Value = true;
            parameter.RegIsXLabelsShowVertical.Value = false;
            ChartData.Parameters.LabelAngleParams.XLabelAngel_ColumnChart = 0;
        }
    }
}
