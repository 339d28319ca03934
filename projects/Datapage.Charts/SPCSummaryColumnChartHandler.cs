/*
 * Reuses the base column chart and changes only its settings: each column shows its value as text,
 * and the X labels are drawn vertically.
 */
using System.Windows;
using DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCSummaryColumnChartHandler : SPCColumnChartHandler
    {
        public SPCSummaryColumnChartHandler(CoordinateInfo coorInfo)
            : base(coorInfo)
        {
            
        }

        protected override void SetParameter(SPCColumnChartParameters parameter)
        {
            parameter.RegIsShowTextOnColumn.Value = true;
            parameter.RegIsXLabelsShowVertical.Value = true;
        }
    }
}
