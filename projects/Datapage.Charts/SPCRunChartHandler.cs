/*
 * Draws a run chart: each measured value of the chart data is a point along the x-axis, with
 * optional nominal, tolerance zone, spec limit, mean and control limit lines. GetParameters
 * computes the statistics through SPCRunChartMath, builds the Cp/Cpk summary and sets the y-range
 * in _minData and _maxData. AddChart then draws the data line first and the horizontal lines after
 * it, all scaled to that range. _math is replaced on each GetParameters call; the LCL and UCL
 * properties read it and return 0 before any call.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCRunChartHandler : SPCChartsHandler
    {
        private SPCRunChartMath _math = null;
        /// <summary>
        /// Y-axis value range, from the data extremes widened by any displayed limit lines.
        /// </summary>
        private double _maxData = 0;
        private double _minData = 0;

        public SPCRunChartHandler(CoordinateInfo coorInfo)
            : base(coorInfo)
        {
            _coordinateInfoObj.IsMovingXCoordinatesAround = true;
        }

        protected override bool GetParameters()
        {
            _math = new SPCRunChartMath(this._chartData);
            if (_math.Compute() == false)
            {
                return false;
            }

            // The summary shows Cp and Cpk from the individuals statistics held in _math.
            _summaryText = "CP=" + DPApplication.GetValueString(_math.IndMath.Cp) + "    ";
            _summaryText += "CPK=" + DPApplication.GetValueString(_math.IndMath.Cpk);

            _maxData = _math.Maximum;
            _minData = _math.Minimum;
            // Limits widen the range only when they are displayed and ordered. Example: data from
            // 9.8 to 10.1 with LSL 9.9 and USL 10.2 gives a range of 9.8 to 10.2, so the USL line
            // stays on the chart.
            if (_chartData.Parameters.RunChartParams.RegDisplaySpecLimits.Value == true && _math.USL > _math.LSL)
            {
                _maxData = Math.Max(_maxData, _math.USL);
                _minData = Math.Min(_minData, _math.LSL);
            }
            if (_chartData.Parameters.RunChartParams.RegDisplayControlLimits.Value == true && _math.UCL > _math.LCL)
            {
                _maxData = Math.Max(_maxData, _math.UCL);
                _minData = Math.Min(_minData, _math.LCL);
            }
            // Without control limits, the not-enough-data message is passed to
            // ExceptionHandler.ClearException and the method still returns true.
            if (_math.HasCtrlLimits == false)
            {
                ExceptionHandler.ClearException(SPCMathBase.MSG_DataNotEnough());
            }
            return true;
        }

        protected override void AddChart()
        {
            _coordinateInfoObj.Clear();
            // The data line is added to _primitiveList before the limit lines, so it comes first
            // in the list.
            AddChartLine();
            AddControlLines();

            _coordinateInfoObj.XAxisLabelAngle = this._chartData.Parameters.LabelAngleParams.XLabelAngel_RunChart;
            _coordinateInfoObj.YAxisLabelAngle = this._chartData.Parameters.LabelAngleParams.YLabelAngel_RunChart;
        }

        private void AddChartLine()
        {
            ChartPrimitive lineObj = new ChartPrimitive();
            lineObj.Label = "";
            lineObj.ShowInLegend = false;
            lineObj.Color = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegColor.Value;
            lineObj.Thickness = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegThickness.Value;

            SPCRunChartParameters para = this._chartData.Parameters.RunChartParams;

            // The x position uses the full list count, null entries included, so points keep their
            // index spacing; a null entry gets neither a point nor an x-axis label.
            int count = _chartData.FullMeasuredTDList.Count;
            for (int i = 0; i < count; i++)
            {
                if (_chartData.FullMeasuredTDList[i] != null)
                {
                    string textOnPoint = null;
                    // The point label is the transaction display name when the setting is
                    // TRANSACTION, compared case-insensitively, otherwise the trace value named by
                    // the setting; an empty setting leaves it null.
                    if (false == string.IsNullOrEmpty(para.RegDisplayLabelWith.Value))
                    {
                        if (string.Compare(para.RegDisplayLabelWith.Value, "TRANSACTION", true) == 0)
                        {
                            textOnPoint = _chartData.FullMeasuredTDList[i].Transaction.DisplayName;
                        }
                        else
                        {
                            textOnPoint = _chartData.FullMeasuredTDList[i].Transaction.GetTraceValue_Value(para.RegDisplayLabelWith.Value);
                        }
                    }

                    double xPos = SPCChartsHandler.IndexToPixel(i, _szGeneral.Width, count);
                    // An entry with no value still gets its x-axis label but no point.
                    if (_chartData.FullMeasuredTDList[i].Data_Value != null)
                    {
                        double yPos;
                        double yValue = _chartData.FullMeasuredTDList[i].Data_Value.Value;
                        yPos = SPCChartsHandler.ValueToPixel(yValue, _szGeneral.Height, _minData, _maxData);

                        // Colour checks run in priority order: excluded (also drawn as a cross),
                        // outside the spec limits, outside the control limits, else good; an
                        // excluded point outside the limits still shows as excluded.
                        Color color = SPCChartsHandler.ColorGood;
                        ChartPoint.MarkerTypes markerType = ChartPoint.MarkerTypes.CIRCLE;
                        if (_chartData.FullMeasuredTDList[i].Exclude)
                        {
                            color = SPCChartsHandler.ColorExclude;
                            markerType = ChartPoint.MarkerTypes.CROSS;
                        }
                        else if (yValue < _math.ChartData.LSL || yValue > _math.ChartData.USL)
                        {
                            color = SPCChartsHandler.ColorOutOfTolerance;
                        }
                        else if (yValue < _math.LCL || yValue > _math.UCL)
                        {
                            color = SPCChartsHandler.ColorOutOfControl;
                        }

                        ChartPoint ptObj = new ChartPoint(new Point(xPos, yPos), markerType, color,
                            i,
                            yValue, textOnPoint, DPApplication.GetValueString(yValue), _chartData.FullMeasuredTDList[i]);

                        // After construction, TextOnPoint is set to the Cause1 text, or empty when
                        // there is no Cause1, whatever label was passed to the constructor.
                        ptObj.TextOnPoint = _chartData.FullMeasuredTDList[i].Cause1 != null ? _chartData.FullMeasuredTDList[i].Cause1.Text : string.Empty;

                        lineObj.AddNode(ptObj);
                    }

                    SPCLabel label = new SPCLabel();
                    label.Text = textOnPoint;
                    label.Position = xPos;
                    _coordinateInfoObj.XAxisLabelList.Add(label);
                }
            }

            _primitiveList.Add(lineObj);
        }

        private void AddControlLines()
        {
            if (_chartData.Parameters.RunChartParams.RegDisplaySpecLimits.Value)
            {
                AddControlLine(_math.ChartData.Nominal,
                    ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegThickness.Value,
                    false, "NOM",
                    ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegColor.Value);

                if (_math.ChartData.USL > _math.ChartData.LSL)
                {
                    // The factor i/number runs from 1 down to 1/number. Example with number 3:
                    // factors 1, 0.667 and 0.333, where factor 1 draws the solid spec limit lines
                    // and the others dashed gray zone lines. A number of 0 or less draws no zone
                    // or limit lines, since the loop body never runs.
                    int number = _chartData.Parameters.RunChartParams.RegToleranceZoneNumber.Value;
                    double multipler = 1.0 / number;
                    for (int i = number; i > 0; i--)
                    {
                        // GetUSL and GetLSL receive the nominal, both tolerances and the zone
                        // factor; a null result is drawn at 0.
                        double upperLine = DPApplication.GetUSL(_chartData.Nominal, _chartData.UpperTolerance, _chartData.LowerTolerance, multipler * i) ?? 0;
                        double lowerLine = DPApplication.GetLSL(_chartData.Nominal, _chartData.UpperTolerance, _chartData.LowerTolerance, multipler * i) ?? 0;
                        if (i == number)
                        {
                            // Only the upper spec line is named "SL" and shows in the legend; the
                            // lower one gets an empty label, so it has a y-axis value label but no
                            // legend entry.
                            AddControlLine(upperLine,
                                ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value,
                                false, "SL",
                                ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegColor.Value);

                            AddControlLine(lowerLine,
                                ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value,
                                false, string.Empty,
                                ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegColor.Value);
                        }
                        else
                        {
                            // Inner zone lines have a null label, so they get neither a legend
                            // entry nor a y-axis label.
                            AddControlLine(upperLine,
                                ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value,
                                true, null, System.Windows.Media.Colors.Gray);

                            AddControlLine(lowerLine,
                                ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value,
                                true, null, System.Windows.Media.Colors.Gray);
                        }
                    }
                }
            }
            // Mean and control limit lines need the display setting, UCL above LCL, and computed
            // control limits.
            if (_chartData.Parameters.RunChartParams.RegDisplayControlLimits.Value &&
                _math.UCL > _math.LCL && _math.HasCtrlLimits == true)
            {
                AddControlLine(_math.Mean,
                    ChartGlobalParameters.Current.LineParams.MeanLineInfo.RegThickness.Value,
                    false, string.Empty,
                    ChartGlobalParameters.Current.LineParams.MeanLineInfo.RegColor.Value);

                AddControlLine(_math.UCL,
                    ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegThickness.Value,
                    true, "CL",
                    ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegColor.Value);

                AddControlLine(_math.LCL,
                     ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegThickness.Value,
                     true, string.Empty,
                    ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegColor.Value);
            }
        }

        /// <summary>
        /// Draws a horizontal line across the full plot width at lineValue, scaled to _minData and
        /// _maxData, with hit testing off. A non-empty label shows the line in the legend; any
        /// non-null label, even empty, adds a left y-axis label with the line's value, while null
        /// adds none.
        /// </summary>
        private void AddControlLine(double lineValue, double thickness, bool dashed, string label, Color color)
        {
            ChartPrimitive lineObj = new ChartPrimitive();
            lineObj.Thickness = thickness;
            lineObj.Dashed = dashed;
            lineObj.HitTest = false;
            lineObj.ShowInLegend = !string.IsNullOrEmpty(label);
            lineObj.Label = label;
            lineObj.Color = color;

            double yPos = SPCChartsHandler.ValueToPixel(lineValue, _szGeneral.Height, _minData, _maxData);
            lineObj.AddNode(new ChartPoint(new Point(0, yPos), ChartPoint.MarkerTypes.NONE, Colors.Transparent));
            lineObj.AddNode(new ChartPoint(new Point(_szGeneral.Width, yPos), ChartPoint.MarkerTypes.NONE, Colors.Transparent));
            this._primitiveList.Add(lineObj);

            if (label != null)
            {
                SPCLabel SPCLabel = new SPCLabel();
                SPCLabel.Text = DPApplication.GetValueString(lineValue);
                SPCLabel.Position = yPos;
                _coordinateInfoObj.YAxisLabelList_Left.Add(SPCLabel);
            }
        }

        /// <summary>
        /// Returns 0 until GetParameters has created _math.
        /// </summary>
        public double LCL
        {
            get
            {
                if (_math == null)
                {
                    return 0;
                }
                return _math.LCL;
            }
        }

        public double UCL
        {
            get
            {
                if (_math == null)
                {
                    return 0;
                }
                return _math.UCL;
            }
        }
    }
}
