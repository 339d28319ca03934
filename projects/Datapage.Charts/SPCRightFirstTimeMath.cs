/*
 * Fills a list of right-first-time records from RRCalculation using the chart's RFTConditions.
 * DataList returns that same list instance, so each Compute call clears and refills what callers
 * already hold.
 */
using System.Collections.Generic;
using System.Windows;

using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCRightFirstTimeMath : SPCMathBase
    {
        public SPCRightFirstTimeMath(SPCChartData data) : base(data)
        {
        }

        public override bool Compute()
        {
            _dataList.Clear();
            var data = RRCalculation.Calculate(_chartData.RFTConditions);
            if (data != null)
            {
                _dataList.AddRange(data);
            }
            // A null result or an empty one both make Compute report failure.
            return _dataList.Count > 0;
        }

        public List<RFTIndividualInformation> DataList
        {
            get { return _dataList; }
        }

        List<RFTIndividualInformation> _dataList = new List<RFTIndividualInformation>();
    }
}
