/*
 * Builds an individual-value target chart by computing SPCTargetIndividualMath over the gathered
 * data list with the target chart settings.
 */
using DBHandler;
using System.Xml.XPath;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using System.Windows;
namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCTargetIndChartHandler : SPCTargetChartHandler
    {
        public SPCTargetIndChartHandler(CoordinateInfo info)
            : base(info)
        {
        }

        protected override bool GetParameters()
        {
            this._listChartData = GetDataList();
            this._math = new SPCTargetIndividualMath(this._listChartData, this._chartData.Parameters.TargetChartParams);
            // The chart's parameter step succeeds only when this computation succeeds.
            return this._math.Compute();

        }
    }
}
