/*
 * Draws one run line per selected variable across the chart's transactions, with optional nominal
 * and spec-limit lines. GetParameters loads each variable's measurements from the data context
 * into _measuredDatasList. It also computes the shared value range and the longest series length.
 * AddChart then plots every series and the control lines against that one vertical and horizontal
 * mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBHandler;
using System.Windows;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCMultiRunChartHandler : SPCChartsHandler
    {
        /// <summary>
        /// Series colors cycle through these three, so series 0, 3 and 6 share the first color.
        /// </summary>
        static readonly Color[] mainlineColors = new Color[] { Colors.LightBlue, Colors.DarkOrange, Colors.Brown };

        /// <summary>
        /// Shared vertical range for all series and control lines.
        /// </summary>
        private double _maxData;
        private double _minData;
        /// <summary>
        /// Length of the longest series, used as the X-axis point count for every series.
        /// </summary>
        private int _countMax;

        private List<List<Transaction_Data>> _measuredDatasList = new List<List<Transaction_Data>>();

        public SPCMultiRunChartHandler(CoordinateInfo coorInfo)
            : base(coorInfo)
        {
            _coordinateInfoObj.IsMovingXCoordinatesAround = true;
        }

        protected override bool GetParameters()
        {
            // State is reset so repeated calls don't keep series from earlier data.
            _countMax = 0;
            _measuredDatasList.Clear();
            if (_chartData == null || _chartData.VariableList.Count == 0)
            {
                return false;
            }

            foreach (Variable variable in _chartData.VariableList)
            {
                // Null variables are skipped, so series index n need not match the variable's
                // position in VariableList.
                if (variable != null)
                {
                    var resultSet = from p in DataPageDataContext.Current.Transaction_Datas
                                        where (p.Variable == variable && _chartData.TransactionList.Contains(p.Transaction))
                                        select p;

                    _measuredDatasList.Add(resultSet.ToList());
                }
            }

            // The range starts at the chart variable's spec limits, or 0 when unset, and widens to
            // every measured value. A missing value counts as 0.
            _maxData = _chartData.Variable.USL ?? 0;
            _minData = _chartData.Variable.LSL ?? 0;
            foreach (List<Transaction_Data> datas in _measuredDatasList)
            {
                _countMax = Math.Max(datas.Count, _countMax);
                foreach (Transaction_Data data in datas)
                {
                    _maxData = Math.Max(_maxData, data.Data_Value ?? 0);
                    _minData = Math.Min(_minData, data.Data_Value ?? 0);
                }
            }

            return true;
        }

        protected override void AddChart()
        {
            _coordinateInfoObj.Clear();

            AddMainLines();

            AddControlLines();

            _coordinateInfoObj.XAxisLabelAngle = -90;
        }

        private void AddMainLines()
        {
            for (int n = 0; n < _measuredDatasList.Count; n++)
            {
                List<Transaction_Data> data = _measuredDatasList[n];

                ChartPrimitive primitive = new ChartPrimitive();
                primitive.Label = "";
                primitive.ShowInLegend = false;
                // n % 3 picks the color, so series 4 uses the second color.
                primitive.Color = mainlineColors[n % mainlineColors.Length];
                primitive.Thickness = 1;

                // The point index advances only for values that are present, so missing values
                // close up rather than leave gaps.
                int i = 0;
                double tHeigthY = 0;
                SPCLabel yLabel = null;
                for (int j = 0; j < data.Count; j++)
                {
                    var m = data[j];
                    if (m.Data_Value != null)
                    {
                        // The label source depends on the setting. An empty setting gives no
                        // label, and "TRANSACTION" in any case gives the transaction's display
                        // name. Any other text names a trace field read from the transaction.
                        string label = _chartData.Parameters.MultiRunChartParams.RegDisplayLabelWith.Value;
                        if (string.IsNullOrEmpty(label))
                        {
                            label = null;
                        }
                        else if (string.Compare(label, "TRANSACTION", true) == 0)
                        {
                            label = m.Transaction.DisplayName;
                        }
                        else
                        {
                            label = m.Transaction.GetTraceValue_Value(label);
                        }

                        // Dividing by the longest series keeps every series on the same horizontal
                        // scale, so shorter series end before the right edge.
                        double tWidthX = IndexToPixel(i, _szGeneral.Width, _countMax);
                        double tHeigthY_temp = ValueToPixel(m.Data_Value.Value, _szGeneral.Height, _minData, _maxData);
                        tHeigthY += tHeigthY_temp;

                        Color color = ColorGood;
                        ChartPoint.MarkerTypes markType = ChartPoint.MarkerTypes.CIRCLE;
                        // Excluded points are drawn as crosses in the exclude color, and this
                        // takes precedence over the tolerance check. Other points outside LSL..USL
                        // get the out-of-tolerance color.
                        if (m.Exclude)
                        {
                            color = ColorExclude;
                            markType = ChartPoint.MarkerTypes.CROSS;
                        }
                        else if (m.Data_Value < _chartData.LSL || m.Data_Value > _chartData.USL)
                        {
                            color = ColorOutOfTolerance;
                        }

                        primitive.AddNode(new ChartPoint(new Point(tWidthX, tHeigthY_temp),
                            markType, color, i++,
                            m.Data_Value.Value,
                            label,
                            DPApplication.GetValueString(m.Data_Value.Value),
                            m));

                        // The first drawn point of each series places the variable's name on the
                        // left axis at that point's height.
                        if (yLabel == null)
                        {
                            yLabel = new SPCLabel();
                            yLabel.Text = m.Variable.Dim_Feature_Variable_Name;
                            yLabel.Position = tHeigthY_temp;
                            _coordinateInfoObj.YAxisLabelList_Left.Add(yLabel);
                        }
                        // Only the first series supplies X-axis labels, so the labels follow its
                        // points.
                        if (n == 0)
                        {
                            SPCLabel xLabel = new SPCLabel();
                            xLabel.Text = label;
                            xLabel.Position = tWidthX;
                            _coordinateInfoObj.XAxisLabelList.Add(xLabel);
                        }
                    }
                }

                _primitiveList.Add(primitive);
            }
        }

        private void AddControlLines()
        {
            // Nominal is drawn whenever limits are enabled, and the two spec lines only when USL
            // lies above LSL. The upper line carries the legend entry "SL", while the lower one
            // has an empty label and stays out of the legend.
            if (_chartData.Parameters.RunChartParams.RegDisplaySpecLimits.Value)
            {
                AddControlLine(_chartData.Nominal, ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegThickness.Value, false, "NOM", ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegColor.Value);
                if (_chartData.USL > _chartData.LSL)
                {
                    AddControlLine(_chartData.USL, ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value, false, "SL", ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegColor.Value);
                    AddControlLine(_chartData.LSL, ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value, false, "", ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegColor.Value);
                }
            }
        }

        private void AddControlLine(double lineValue, double thickness, bool dashed, string label, Color color)
        {
            ChartPrimitive primitive = new ChartPrimitive();
            primitive.Thickness = thickness;
            primitive.Dashed = dashed;
            primitive.HitTest = false;
            if (string.IsNullOrEmpty(label))
            {
                primitive.ShowInLegend = false;
            }
            else
            {
                primitive.ShowInLegend = true;
            }
            primitive.Label = label;
            primitive.Color = color;

            // Uses the same range as the series, so the lines sit at the right height relative to
            // the data.
            double tHeigthY = ValueToPixel(lineValue, _szGeneral.Height, _minData, _maxData);
            primitive.AddNode(new ChartPoint(new Point(0, tHeigthY), ChartPoint.MarkerTypes.NONE, Colors.Transparent, double.NaN, double.NaN, null, null, null));
            primitive.AddNode(new ChartPoint(new Point(_szGeneral.Width, tHeigthY), ChartPoint.MarkerTypes.NONE, Colors.Transparent, double.NaN, double.NaN, null, null, null));
            _primitiveList.Add(primitive);

            // The lower spec line's empty label is not null, so every control line drawn here gets
            // a value label on the left axis.
            if (label != null)
            {
                SPCLabel yLabel = new SPCLabel();
                yLabel.Text = DPApplication.GetValueString(lineValue);
                yLabel.Position = tHeigthY;
                _coordinateInfoObj.YAxisLabelList_Left.Add(yLabel);
            }
        }
    }
}
