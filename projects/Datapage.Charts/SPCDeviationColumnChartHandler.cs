/*
 * Column chart of the newest transactions for one variable, with each column colored by the
 * tolerance zone of its deviation from nominal. FillDataSource fills the inherited _columnDatas
 * list, and SetParameter resets the column settings to their defaults.
 */
using System.Windows;
using DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// This class is similar to SPCColumnChartHandler.
    /// The different is last class shows all parts data, while this one only shows the last 5.
    /// </summary>
    public class SPCDeviationColumnChartHandler : SPCColumnChartHandler
    {
        public SPCDeviationColumnChartHandler(CoordinateInfo coorInfo)
            : base(coorInfo)
        {
            
        }

        protected override bool FillDataSource()
        {
            if (_chartData == null || _chartData.Variable == null)
            {
                return false;
            }
            // The window holds up to five transactions: 8 transactions give startIndex 3, so
            // indexes 3 to 7 are shown, while 5 or fewer start at 0.
            int startIndex = _chartData.TransactionList.Count > 5 ? _chartData.TransactionList.Count - 5 : 0;
            for (int i = startIndex; i < _chartData.TransactionList.Count; i++)
            {
                var transData = _chartData.TransactionList[i].GetTransactionData(_chartData.Variable);
                if (transData == null)
                {
                    continue;
                }
                if (transData.Data_Value != null)
                {
                    // Zone 1 is kept when either spec limit or the nominal is missing.
                    int nZone = 1;
                    if (_chartData.Variable.USL != null && _chartData.Variable.LSL != null)//Set item color
                    {
                        double? res = transData.Data_Value - _chartData.Variable.Nominal;
                        if (res != null)
                        {
                            // The deviation is rounded to the configured decimals before the zone
                            // lookup, so values near a zone edge are classed by their rounded
                            // deviation.
                            res = MathUtils.RoundDataValueByDecimalPlace(res.Value, 
                                SystemOptions.Current.SystemGeneralParams.RegDecimals.Value);
                            nZone = CalOutTol.VerifyZoneIndex(res.Value,
                                _chartData.Variable.UpperTolerance ?? 0,
                                _chartData.Variable.LowerTolerance ?? 0,
                                ToleranceColorZones.Current.RegZoneNum.Value);
                        }
                    }

                    var colData = new SPCGeneralColumnData();
                    // Labels count from 1 within the window; skipped transactions leave gaps, such
                    // as 1, 2, 4.
                    colData.Label = (i - startIndex + 1).ToString();
                    colData.SectionList.Add(new SPCColumnSection(transData.Data_Value.Value, 
                        ToleranceColorZones.Current.ColorZonesObj.GetBrush(nZone)));
                    _columnDatas.Add(colData);
                }
            }
            return true;
        }
        protected override void SetParameter(SPCColumnChartParameters parameter)
        {
            parameter.Default();
        }
    }
}
