/*
 * Draws a column chart of each transaction's deviation from the variable's nominal value, colored
 * against the tolerance band. GetParameters reads nominal and tolerances and widens the y-range
 * [_min, _max] until it covers every deviation. AddChart uses that range to place the columns,
 * control lines and seven left-axis labels, so it depends on GetParameters having run. In Line
 * mode, columns are red outside tolerance, green inside the 0.75 band and orange between those; in
 * Zone mode, colors and lines come from ToleranceColorZones.
 * SPCMultiDeviationColumnChartParameters registers four persisted display settings with their
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Linq;
using DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCMultiDeviationColumnChartHandler : SPCChartsHandler
    {
        private double _nominal,
            _upperTol,
            _lowerTol,
            _max,
            _min;

        /// <summary>
        /// Axis decimals; GetParameters replaces this default.
        /// </summary>
        private int _decimalY = 3;

        public SPCMultiDeviationColumnChartHandler(CoordinateInfo coorInfo)
            : base(coorInfo)
        {
        }


        protected override bool GetParameters()
        {
            if (_chartData.VariableList.Count == 0)
                return false;

            // A missing nominal is treated as 0, so deviations become the raw values.
            _nominal = _chartData.Variable.Nominal ?? 0;
            // The range starts at the tolerance limits, so both limits stay inside the chart even
            // when every deviation is smaller.
            _max = _upperTol = _chartData.UpperTolerance;
            _min = _lowerTol = _chartData.LowerTolerance;

            // One more decimal than the larger count GetDecimals returns for either tolerance.
            _decimalY = Math.Max(DPApplication.GetDecimals(_upperTol), DPApplication.GetDecimals(_lowerTol)) + 1;
            
            //属性的上下公差
            if (_chartData.Parameters.MultiDeviationColumnChartParams.RegColorLine.Value == ColorLineMode.Zone)
            {
                // In Zone mode the starting range is the tolerances scaled by the multiplier
                // percentage; an upper tolerance of 0.1 with multiplier 150 gives 0.15. _upperTol
                // and _lowerTol themselves stay unscaled.
                _max = _upperTol * ToleranceColorZones.Current.RegMultiplier.Value / 100.0;
                _min = _lowerTol * ToleranceColorZones.Current.RegMultiplier.Value / 100.0;
            }

            for (int i = 0; i < _chartData.TransactionList.Count; i++)
            {
                Transaction_Data transaction_Data = _chartData.TransactionList[i].GetTransactionData(_chartData.Variable);
                // A transaction with no data for the variable leaves the range unchanged; a null
                // value counts as 0, which is a deviation of -nominal.
                if (transaction_Data != null)
                {
                    double data = transaction_Data.Data_Value ?? 0;
                    data -= _nominal;
                    _min = Math.Min(_min, data);
                    _max = Math.Max(_max, data);
                }
            }

            return true;
        }

        protected override void AddChart()
        {
            // Labels and column texts are rebuilt from scratch on each call.
            _coordinateInfoObj.Clear();

            SPCMultiDeviationColumnChartParameters paras = _chartData.Parameters.MultiDeviationColumnChartParams;
            ChartPrimitive chartLines = new ChartPrimitive();

            chartLines.ShowInLegend = false;
            double x, y0, y;
            // y0 is the pixel row of zero deviation, so each column's signed height is y - y0. x
            // is overwritten per column.
            x = y0 = ValueToPixel(0, _szGeneral.Height, _min, _max);

            //添加柱
            for (int i = 0; i < _chartData.TransactionList.Count; i++)
            {
                ChartColumn chart = new ChartColumn();
                chart.Label = _chartData.TransactionList[i].DisplayName;
                ColumnInfo info = new ColumnInfo();
                // Column i is placed by its index among all transactions.
                x = IndexToPixel_Column(i, _szGeneral.Width, _chartData.TransactionList.Count);

                Transaction_Data transaction_Data = _chartData.TransactionList[i].GetTransactionData(_chartData.Variable);
                // A transaction without data still adds an empty column, so positions and labels
                // stay matched to the transaction list.
                if (transaction_Data != null)
                {
                    double v = transaction_Data.Data_Value??0;
                    v -= _nominal;
                    y = ValueToPixel(v, _szGeneral.Height, _min, _max);
                    
                    System.Windows.Media.Color color = Colors.Transparent;
                    if (paras.RegColorLine.Value == ColorLineMode.Line)
                    {
                        // Out-of-tolerance is checked first, so a value outside the limits is red
                        // even if it also meets the 0.75 test.
                        if (v > _upperTol || v < _lowerTol)
                        {
                            color = Color.FromRgb(222, 0, 0);
                        }
                        else if (v >= DPApplication.GetLowerTolerance(_upperTol, _lowerTol, 0.75) && v <= DPApplication.GetUpperTolerance(_upperTol, _lowerTol, 0.75))
                        {
                            color = Color.FromRgb(0, 133, 0);
                        }
                        else
                        {
                            color = Color.FromRgb(253, 165, 0);
                        }
                    }
                    else if (paras.RegColorLine.Value == ColorLineMode.Zone)
                    {
                        color = ToleranceColorZones.Current.GetDeviationColor(v, _upperTol, _lowerTol);
                    }

                    // The column runs from the zero baseline to the value, with a negative height
                    // for one direction.
                    info.SetData(new Point(x, y), (y - y0), color, i, v, DPApplication.GetValueString(v));

                }
                chart.Width = GetColumnWidth(_szGeneral.Width, _chartData.TransactionList.Count);
                chart.IsApply3DEffect = false;

                chart.AddData(info);
                chartLines.AddNode(chart);

                //用户选择是否显示柱形值
                if (paras.RegIsShowColumnValue.Value)
                {
                    // The label uses the column's accumulated value at the axis precision.
                    string label = DPApplication.GetValueString(chart.AccumulatedYValue, _decimalY);

                    // The setting picks one of three placements: inside the column, in the text
                    // row above, or on the x-axis label row.
                    if (paras.RegColumnValueOn.Value == ColumnValue.UpOfColumn)
                        info.TextOnColumn = label;
                    else if (paras.RegColumnValueOn.Value == ColumnValue.AboveColumn)
                        _coordinateInfoObj.UpColumnTextList.Add(new SPCLabel(label, x));
                    else if (paras.RegColumnValueOn.Value == ColumnValue.BelowColumn)
                        _coordinateInfoObj.XAxisLabelList.Add(new SPCLabel(label, x));

                }
            }

            _primitiveList.Add(chartLines);

            //添加控制线 Zero,Upper/Lower Spec Limits,Upper/Lower Color Limits
            if (paras.RegColorLine.Value == ColorLineMode.Line)
            {
                // Solid red lines at full tolerance and dashed orange lines at 0.75. Only the
                // labeled SL line appears in the legend.
                AddControlLine(DPApplication.GetUpperTolerance(_upperTol, _lowerTol, 1), false, Color.FromRgb(222, 0, 0), ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value, "SL");
                AddControlLine(DPApplication.GetUpperTolerance(_upperTol, _lowerTol, 0.75), true, Color.FromRgb(253, 165, 0), ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value);
                AddControlLine(DPApplication.GetLowerTolerance(_upperTol, _lowerTol, 0.75), true, Color.FromRgb(253, 165, 0), ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value);
                AddControlLine(DPApplication.GetLowerTolerance(_upperTol, _lowerTol, 1), false, Color.FromRgb(222, 0, 0), ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value);
            }
            else if (paras.RegColorLine.Value == ColorLineMode.Zone)
            {
                //颜色线条中Multiplier改变乘数
                List<ColorZoneBackup> list = ToleranceColorZones.Current.GetColorZone();
                double value = 0; ;
                foreach (ColorZoneBackup color in list)
                {
                    // Positive zone percentages scale the upper tolerance and the rest scale the
                    // lower one, both as absolute values, so the line keeps the percentage's sign.
                    // For example, upper 0.2 at 50% gives 0.1, and lower -0.2 at -50% gives -0.1.
                    value = Math.Abs(color.Value > 0 ? _upperTol : _lowerTol);
                    AddControlLine(value * color.Value / 100.0, false, color.Color, ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value, Math.Abs(color.Value).ToString("f1") + "%");
                }
            }

            // Unlabeled black zero line, drawn after the other lines.
            AddControlLine(0, false, Colors.Black, 1);

            //添加Y轴标签
            double step = (_max - _min) / 6.0;
            // Seven labels cut the range into six equal steps at Height/6 spacing; min -0.3 and
            // max 0.3 give -0.3, -0.2, … 0.3.
            double offsetY = _szGeneral.Height / 6;
            for (int i = 0; i <= 6; ++i)
            {
                SPCLabel label = new SPCLabel();
                label.Text = DPApplication.GetValueString((_min + i * step), _decimalY);
                label.Position = i * offsetY;
                _coordinateInfoObj.YAxisLabelList_Left.Add(label);
            }


            // Label angles come from the shared angle settings for this chart type.
            _coordinateInfoObj.XAxisLabelAngle = _chartData.Parameters.LabelAngleParams.XLabelAngel_MultiDeviationColumnChart;
            _coordinateInfoObj.YAxisLabelAngle = _chartData.Parameters.LabelAngleParams.YLabelAngel_MultiDeviationColumnChart;

        }

        /// <summary>
        /// Adds a full-width horizontal line at lineValue and skips null values. The line shows in
        /// the legend only when it has a label, and its right-hand point carries the value itself.
        /// </summary>
        private void AddControlLine(double? lineValue, bool dashed, Color color, double thickness, string label = null)
        {
            if (lineValue == null)
                return;

            ChartPrimitive prim = new ChartPrimitive();

            prim.Thickness = thickness;
            prim.Dashed = dashed;
            prim.HitTest = true;
            prim.Color = color;
            prim.Label = label;
            prim.ShowInLegend = !string.IsNullOrEmpty(prim.Label);

            double y = ValueToPixel(lineValue.Value, _szGeneral.Height, _min, _max);
            prim.AddNode(new ChartPoint(new Point(0, y)));
            prim.AddNode(new ChartPoint(new Point(_szGeneral.Width,y), ChartPoint.MarkerTypes.NONE, Colors.Transparent, double.NaN, lineValue.Value));
            
            _primitiveList.Add(prim);
        }
    }

    /// <summary>
    /// Persisted settings for this chart, each registered under a key with a default.
    /// </summary>
    public class SPCMultiDeviationColumnChartParameters : DPRegister
    {
        public SPCMultiDeviationColumnChartParameters()
        {
            Initialize();
        }

        public SPCMultiDeviationColumnChartParameters(DPRegister owner, string key)
            : base(owner, key)
        {
            Initialize();
        }

        /// <summary>
        /// Defaults: y-axis labels and column values are shown, values sit above the columns, and
        /// color mode is Line. Both constructors register the same four values.
        /// </summary>
        private void Initialize()
        {
            Values.Add(_regIsShowYAxisLabels = new RegistryValue<bool>(this, "IsShowYAxisLabels", true));
            Values.Add(_regIsShowColumnValue = new RegistryValue<bool>(this, "IsShowColumnValue", true));
            Values.Add(_regColumnValueOn = new RegistryValue<ColumnValue>(this, "ColumnValueOn", ColumnValue.AboveColumn));
            Values.Add(_regColorLine = new RegistryValue<ColorLineMode>(this, "ColorLine", ColorLineMode.Line));
        }

        #region Private Fields
        private RegistryValue<bool> _regIsShowYAxisLabels;
        private RegistryValue<bool> _regIsShowColumnValue;
        private RegistryValue<ColumnValue> _regColumnValueOn;
        private RegistryValue<ColorLineMode> _regColorLine;
        #endregion

        #region Public Properties
        public RegistryValue<bool> RegIsShowYAxisLabels
        {
            get 
            {
                return _regIsShowYAxisLabels;
            }
        }
        public RegistryValue<bool> RegIsShowColumnValue
        {
            get
            {
                return _regIsShowColumnValue;
            }
        }
        public RegistryValue<ColumnValue> RegColumnValueOn
        {
            get
            {
                return _regColumnValueOn;
            }
        }
        public RegistryValue<ColorLineMode> RegColorLine
        {
            get
            {
                return _regColorLine;
            }
        }
        #endregion
    }
}
