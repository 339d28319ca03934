/*
 * Draws one column per measured variable of the most recent transaction, showing each deviation as
 * a percentage of tolerance. GetParameters picks the data and sets the vertical range in _max and
 * _min. The range starts at ±100 and, when columns may exceed the spec, widens to the data and
 * rounds out to multiples of 20. AddChart then draws the colored columns, three horizontal
 * reference lines at +75, 0 and -75, and percent labels every 20 percent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DBHandler;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCMeasurementDeviationChartHandler : SPCChartsHandler
    {
        private double _max;
        private double _min;
        /// <summary>
        /// Holds the non-excluded data of the last transaction whose variable is in the chart's
        /// variable list.
        /// </summary>
        private List<Transaction_Data> _sourceTDList = new List<Transaction_Data>();

        public SPCMeasurementDeviationChartHandler(CoordinateInfo coorInfo)
            : base(coorInfo)
        {
        }

        protected override bool GetParameters()
        {
            // Only the last transaction is shown.
            Transaction t = _chartData.TransactionList.LastOrDefault();
            if (t == null)
            {
                return false;
            }

            _max = 100;
            _min = -100;
            _sourceTDList = t.Transaction_Datas.Where(p => !p.Exclude && _chartData.VariableList.Contains(p.Variable)).ToList();
            if (_sourceTDList.Count == 0)
            {
                // Still returns true: AddChart then clears the coordinate labels and draws
                // nothing.
                return true;
            }

            if (ChartData.Parameters.MeasurementDeviationChartParams.CanColumnHeightOutSpec.Value)
            {
                // Max and Min over a nullable value give null when every entry is null, hence the
                // fallback to 0.
                _max = Math.Max(_sourceTDList.Max(p => p.PercentOfTol) ?? 0, _max);
                _min = Math.Min(_sourceTDList.Min(p => p.PercentOfTol) ?? 0, _min);

                // Rounds outward to a multiple of 20: 130 becomes 140, while 100 stays 100. For
                // the minimum, division truncates toward zero, so -130 gives -6 * 20 = -120 and
                // then becomes -140.
                int temp = (int)_max / 20;
                if (_max > temp * 20)
                {
                    _max = 20 * (temp + 1);
                }

                temp = (int)_min / 20;
                if (_min < temp * 20)
                {
                    _min = 20 * (temp - 1);
                }
            }

            return true;
        }

        protected override void AddChart()
        {
            _coordinateInfoObj.Clear();

            if (_sourceTDList.Count == 0)
            {
                return;
            }

            ChartPrimitive primitive = new ChartPrimitive();
            primitive.ShowInLegend = false;

            double tWidthX;
            double tHeigthY;

            double tHeigthY_virtual = ValueToPixel(0, _szGeneral.Height, _min, _max);

            for (int i=0; i<_sourceTDList.Count; i++)
            {
                Transaction_Data td = _sourceTDList[i];

                // Entries without a percentage are skipped, but positions use the list index, so
                // each one leaves an empty slot.
                if (td != null && td.PercentOfTol != null)
                {
                    double value = td.PercentOfTol.Value;
                    double value_abs = Math.Abs(value);
                    // Without out-of-spec columns the range is fixed at ±100, so a value beyond it
                    // is clipped to the range edge on its side.
                    if (value_abs > 100 && !ChartData.Parameters.MeasurementDeviationChartParams.CanColumnHeightOutSpec.Value)
                    {
                        value = (value > 0) ? _max : _min;
                    }

                    tWidthX = IndexToPixel_Column(i, _szGeneral.Width, _sourceTDList.Count);
                    tHeigthY = ValueToPixel(value, _szGeneral.Height, _min, _max);

                    Color color = Colors.Transparent;
                    // Color bands use the unclipped magnitude: above 100, below 75, or from 75 to
                    // 100. The last band's color matches the ±75 lines, and the middle band's
                    // color matches the zero line.
                    if (value_abs > 100)
                    {
                        color = Color.FromRgb(0xDE, 0x00, 0x00);
                    }
                    else if (value_abs < 75)
                    {
                        color = Color.FromRgb(0x00, 0x83, 0x00);
                    }
                    else
                    {
                        color = Color.FromRgb(0xFD, 0xA5, 0x00);
                    }

                    ColumnInfo data = new ColumnInfo();
                    // Height is measured from the zero baseline. The tip shows the percentage, so
                    // 85 becomes "85.00%", while the value and the column text use DeviationEx.
                    data.SetData(new Point(tWidthX, tHeigthY), tHeigthY - tHeigthY_virtual, color, i,
                        td.DeviationEx.Value, string.Format("{0:0.00%}", td.PercentOfTol.Value / 100.0));
                    data.TextOnColumn = DPApplication.GetValueString(td.DeviationEx.Value);

                    ChartColumn column = new ChartColumn(td);
                    column.TextOrientation = System.Windows.Controls.Orientation.Vertical;
                    column.Label = td.Variable == null ? string.Empty : td.Variable.Dim_Feature_Variable_Name;
                    column.Width = GetColumnWidth(_szGeneral.Width, _sourceTDList.Count);
                    column.IsApply3DEffect = false;
                    column.AddData(data);

                    primitive.AddNode(column);

                    SPCLabel label = new SPCLabel();
                    // BasicRail labels are the zero-padded index, so 7 gives "007". Other
                    // application types use the variable name and rotate X labels to -90 degrees.
                    label.Text = DPApplication.ApplicationType == DPApplicationType.BasicRail ? string.Format("{0:D3}", i) : td.Variable.Dim_Feature_Variable_Name;
                    label.Position = tWidthX;
                    _coordinateInfoObj.XAxisLabelList.Add(label);
                }
            }

            _primitiveList.Add(primitive);

            AddStrightLine(75, false, Color.FromRgb(0xFD, 0xA5, 0x00), ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegThickness.Value, null);
            AddStrightLine(0, false, Color.FromRgb(0x00, 0x83, 0x00), 1, null);
            AddStrightLine(-75, false, Color.FromRgb(0xFD, 0xA5, 0x00), ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegThickness.Value, null);

            // One label per 20 percent step: a range of -100 to 100 gives 10 steps and 11 labels
            // from -100% to 100%. They are spaced evenly over the height, starting at position 0
            // with the minimum.
            double tyLabelCountBottom = ((_max - _min) / 20);
            double tyLabelWidth = _szGeneral.Height / tyLabelCountBottom;
            SPCLabel yLabel;
            for (int i = 0; i <= tyLabelCountBottom; i++)
            {
                yLabel = new SPCLabel();
                yLabel.Text = string.Format("{0:P}", (_min + i * 20) / 100);
                yLabel.Position = i * tyLabelWidth;
                _coordinateInfoObj.YAxisLabelList_Left.Add(yLabel);
            }

            if (DPApplication.ApplicationType != DPApplicationType.BasicRail)
            {
                _coordinateInfoObj.XAxisLabelAngle = -90;
            }
        }

        private void AddStrightLine(double? lineValue, bool dashed, Color color, double thickness, string label)
        {
            // A null value draws nothing.
            if (lineValue == null)
            {
                return;
            }

            ChartPrimitive primitive = new ChartPrimitive();
            primitive.Thickness = thickness;
            primitive.Dashed = dashed;
            primitive.HitTest = true;
            primitive.Color = color;
            primitive.Label = label;
            // A legend entry appears only when a label is given; every call here passes null.
            primitive.ShowInLegend = !string.IsNullOrEmpty(primitive.Label);

            double tHeigthY = ValueToPixel(lineValue.Value, _szGeneral.Height, _min, _max);
            primitive.AddNode(new ChartPoint(new Point(0, tHeigthY), ChartPoint.MarkerTypes.NONE, Colors.Transparent, double.NaN, 0, null, null, null));
            primitive.AddNode(new ChartPoint(new Point(_szGeneral.Width, tHeigthY), ChartPoint.MarkerTypes.NONE, Colors.Transparent, double.NaN, lineValue.Value, null, null, null));

            _primitiveList.Add(primitive);
        }
    }
}
