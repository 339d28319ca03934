/*
 * Draws a histogram of measured values, with a bell curve and optional vertical reference lines
 * for specification limits, control limits, nominal, mean and one to six sigma. GetParameters
 * creates _math and decodes the stored display bitmask into _histogramDisplay. AddChart reads
 * both, so GetParameters has to run, and succeed, before it. AddChart first widens the x range so
 * that every enabled reference line fits. It then adds the columns, the bell curve clipped to that
 * range, one or two line primitives per enabled option, and eleven labels on each axis. Both
 * passes over the options follow the Display order, where each member's value equals its bit
 * number in the stored selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// Represents the SPC Histogram Chart Handler
    /// </summary>
    public class SPCHistogramChartHandler : SPCChartsHandler
    {
        /// <summary>
        /// Member representing the SPCHistoChartMath object
        /// </summary>
        SPCHistogramChartMath _math;

        /// <summary>
        /// Array showing the Histogram display options
        /// </summary>
        int[] _histogramDisplay = new int[10];

        /// <summary>
        /// Enumerator for Legend Display Option
        /// </summary>
        public enum Display
        {
            /// <summary>
            /// Represents the specification limits
            /// </summary>
            SpecLim,
            /// <summary>
            /// Represents the control Limits
            /// </summary>
            CtrlLim,
            /// <summary>
            /// Represents the Nominal value
            /// </summary>
            Nominal,
            /// <summary>
            /// Represents the mean value
            /// </summary>
            Mean,
            /// <summary>
            /// Represents the Sigma display
            /// </summary>
            Sigma,
            /// <summary>
            /// Represents the two times sigma display
            /// </summary>
            Sigma2,
            /// <summary>
            /// Represents the three times sigma display
            /// </summary>
            Sigma3,
            /// <summary>
            /// Represents the four times sigma display
            /// </summary>
            Sigma4,
            /// <summary>
            /// Represents the five times sigma display
            /// </summary>
            Sigma5,
            /// <summary>
            /// Represents the six times sigma display
            /// </summary>
            Sigma6
        }

        /// <summary>
        /// Parameterized Constructor for SPCHistoChartHandler
        /// </summary>
        /// <param name="info">Coordinate Info object</param>
        public SPCHistogramChartHandler(CoordinateInfo info)
            : base(info)
        {
            // Switched on for every histogram instance at construction, independent of any
            // parameters read later.
            _coordinateInfoObj.IsMovingXCoordinatesAround = true;

            // Histo Chart Display array is set to false for all it's values
            for (int i = 0; i < _histogramDisplay.Length; ++i)
                _histogramDisplay[i] = 0;
        }

        /// <summary>
        /// Computes the histogram specific parameters
        /// </summary>
        /// <returns>True if computed the histogram specific parameters</returns>
        protected override bool GetParameters()
        {
            // A fresh math object replaces any earlier one on each call, so AddChart always works
            // on the results of the latest GetParameters.
            _math = new SPCHistogramChartMath(_chartData, 101);

            // When computation fails, false is returned before the selection is decoded, so the
            // display flags keep whatever the previous call left in them.
            if (!_math.Compute())
            {
                return false;
            }

            // The selection is a bitmask whose bit n enables the Display member with value n; for
            // example 9 (binary 1001) turns on SpecLim (bit 0) and Mean (bit 3).
            int result = _chartData.Parameters.HistogramChartParams.RegDisplaySelection.Value;


            // Exactly ten bits are read, one per Display member; higher bits are ignored, and the
            // mask makes each flag 0 or 1.
            for (int i = 0; i < 10; ++i)
            {
                _histogramDisplay[i] = result & 1;
                // Shifting right moves the next option's bit into position 0 for the following
                // iteration.
                result >>= 1;
            }

            return true;
        }

        /// <summary>
        /// Adds Histo Chart
        /// </summary>
        protected override void AddChart()
        {
            _coordinateInfoObj.Clear();

            double dataMax, dataMin, yMax, columnWidth, baseValue, x1, y1;
            List<Point> bellCurvePoints;
            int i, j;
            ChartPrimitive column;
            ChartPrimitive bellCurve;

            columnWidth = 0;

            yMax = 0;

            // Half the distance between neighbouring bar positions. Bars sit at DataMin +
            // i·(DataMax − DataMin)/(BarCount − 1), so padding each end by this amount leaves room
            // for the first and last bars. Example: DataMin 10, DataMax 20, BarCount 11 gives a
            // spacing of 1 and a half-width of 0.5.
            double binsWidth = (_math.DataMax - _math.DataMin) / (_math.BarCount - 1) / 2.0; ;

            // This is the axis range before any reference line widens it: with the example above,
            // 9.5 to 20.5.
            dataMax = _math.DataMax + binsWidth;

            dataMin = _math.DataMin - binsWidth;

            // First pass over the enabled options: it only grows dataMin and dataMax, so every
            // line drawn in the second pass lands inside the plot; it adds no primitives.
            for (Display iter = Display.SpecLim; iter <= Display.Sigma6; ++iter)
            {
                if (Convert.ToBoolean(_histogramDisplay[Convert.ToInt64(iter)]))
                {
                    switch (iter)
                    {
                        case Display.SpecLim:
                            // Each limit is tested against both ends, so the range covers both
                            // limits whichever one is larger.
                            dataMax = (_math.ChartData.USL > dataMax) ? _math.ChartData.USL : dataMax;
                            dataMax = (_math.ChartData.LSL > dataMax) ? _math.ChartData.LSL : dataMax;
                            dataMin = (_math.ChartData.USL < dataMin) ? _math.ChartData.USL : dataMin;
                            dataMin = (_math.ChartData.LSL < dataMin) ? _math.ChartData.LSL : dataMin;
                            break;
                        case Display.CtrlLim:
                            dataMax = (_math.UCL > dataMax) ? _math.UCL : dataMax;
                            dataMin = (_math.LCL < dataMin) ? _math.LCL : dataMin;
                            break;
                        case Display.Nominal:
                            dataMax = (_math.ChartData.Nominal > dataMax) ? _math.ChartData.Nominal : dataMax;
                            dataMin = (_math.ChartData.Nominal < dataMin) ? _math.ChartData.Nominal : dataMin;
                            break;
                        // An enabled Mean line does not change the range here.
                        case Display.Mean:
                            break;
                        default:
                            // Sigma through Sigma6 have values 4 to 9, so subtracting 3 gives the
                            // multiple 1 to 6. For example, Sigma3 (value 6) stretches the range
                            // to Mean ± 3·StdDev.
                            baseValue = _math.Mean + _math.StdDev * (Convert.ToInt32(iter) - 3);
                            dataMax = (baseValue > dataMax) ? baseValue : dataMax;
                            baseValue = _math.Mean - _math.StdDev * (Convert.ToInt32(iter) - 3);
                            dataMin = (baseValue < dataMin) ? baseValue : dataMin;
                            break;
                    }
                }
            }

            // Only the part of the precomputed bell curve inside the final axis range is kept, so
            // the curve is not drawn past the plot edges.
            bellCurvePoints = new List<Point>();

            for (i = 0; i < _math.BellPts; ++i)
            {
                if (_math.BellCurve[i].X < dataMin)
                    continue;
                // Stopping at the first point past dataMax relies on the first BellPts entries of
                // BellCurve being in ascending X order.
                if (_math.BellCurve[i].X > dataMax)
                    break;
                bellCurvePoints.Add(_math.BellCurve[i]);
            }

            // yMax becomes the highest kept bell point. If no point falls in range it stays 0, and
            // only the tallest bar sets the scale below.
            for (j = 0; j < bellCurvePoints.Count; ++j)
            {
                if (j == 0)
                    yMax = bellCurvePoints[0].Y;
                else
                    yMax = Math.Max(yMax, bellCurvePoints[j].Y);
            }

            // The y scale must fit both the bell curve peak and the tallest bar; the bell curve is
            // scaled to bar counts, so the two are comparable. An infinite bell peak is replaced
            // by the bar value alone.
            yMax = double.IsInfinity(yMax)
                ? _math.BarHigh
                : Math.Max(yMax, _math.BarHigh);

            // Histogram Column
            int k = 0;

            column = new ChartPrimitive();

            // The column primitive is kept out of the legend; each bar is added to it as a
            // separate node.
            column.ShowInLegend = false;

            // The pixel width per bar shrinks in proportion to how far the reference lines widened
            // the axis beyond the padded data span. Example: width 500, BarCount 10, padded span
            // 10 and axis span 20 give 50 · 10 / 20 = 25 pixels.
            columnWidth = _szGeneral.Width / _math.BarCount * (_math.DataMax - _math.DataMin + 2 * binsWidth) / (dataMax - dataMin);
            // Capped at a configured fraction of the chart width, so a few bars over a narrow
            // range cannot grow wider than that share.
            columnWidth = Math.Min(columnWidth, _szGeneral.Width *
                                        ChartGlobalParameters.Current.RegMaxColumnWidth.Value);

            // Distance between bar positions in data units, which is twice binsWidth.
            double barWidth = (_math.DataMax - _math.DataMin) / (_math.BarCount - 1);

            // Pixel position of a count of zero, the base that every bar's height is measured
            // from.
            double zero = ValueToPixel(0, _szGeneral.Height, 0, yMax);

            for (int i2 = 0; i2 < _math.BarCount; ++i2)
            {
                // Bar i2 is placed at its data value DataMin + i2·barWidth, mapped into the
                // widened axis range.
                x1 = ValueToPixel(_math.DataMin + i2 * barWidth, _szGeneral.Width, dataMin, dataMax);

                // Bar tops and the bell curve share the same 0..yMax vertical mapping, so their
                // heights can be compared directly.
                y1 = ValueToPixel(_math.BarsCountRecord[i2], _szGeneral.Height, 0, yMax);

                // Height is the signed pixel difference between top and base. k takes each bar's
                // colour from the next ColorSet entry, so consecutive bars get consecutive palette
                // colours.
                column.AddNode(CreateColumn(x1, y1, y1 - zero, columnWidth, _math.DataMin + i2 * barWidth, _math.BarsCountRecord[i2], ColorSet.GetColor(k++)));
            }

            /// Adding the column Chart Primitive to the list
            _primitiveList.Add(column);

            // One flag per legend group. Within a group only the first primitive created shows in
            // the legend. Partner lines such as USL, LCL and +sigma are always hidden from it.
            // With several sigma options on, only the first sigma line is listed.
            bool rslLegend = false;
            bool mslLegend = false;
            bool nomLegend = false;
            bool meanLegend = false;
            bool sigmaLegend = false;

            /// Bell Curve
            bellCurve = new ChartPrimitive();
            bellCurve.Label = "Bell Curve";
            bellCurve.Color = Colors.Aqua;
            bellCurve.HitTest = false;
            // The curve uses the global data line thickness rather than a setting of its own.
            bellCurve.Thickness = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegThickness.Value;

            // Bell Curve
            for (int p = 0; p < bellCurvePoints.Count; ++p)
            {
                // Bell points use the same horizontal and vertical mappings as the bars, so the
                // curve lines up with the columns.
                x1 = ValueToPixel(bellCurvePoints[p].X, _szGeneral.Width, dataMin, dataMax);

                y1 = ValueToPixel(bellCurvePoints[p].Y, _szGeneral.Height, 0, yMax);

                // Each node keeps the raw X and Y next to its pixel position and draws no marker.
                bellCurve.AddNode(new ChartPoint(new Point(x1, y1), ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                    bellCurvePoints[p].X, bellCurvePoints[p].Y, null, null, null));
            }

            // Adding the bell curve chart to front so that the bell curve displays on top of the column charts
            _primitiveList.Add(bellCurve);

            /// Temporary Point create
            Point point1 = new Point();
            // point1 and point2 are reused for every reference line. Each case overwrites X and
            // both Y values before adding nodes, and Point is a struct, so each ChartPoint
            // receives its own copy.
            Point point2 = new Point();

            // Specification Limit
            for (Display iter = Display.SpecLim; iter <= Display.Sigma6; ++iter)
            {
                // Second pass, in the same Display order as the range pass, so every line drawn
                // here was already included in dataMin..dataMax.
                if (Convert.ToBoolean(_histogramDisplay[Convert.ToInt32(iter)]))
                {
                    switch (iter)
                    {
                        case Display.SpecLim:
                            #region Lower specification Limit

                            // Column, x axis, y axis
                            ChartPrimitive cPLSL = new ChartPrimitive();
                            // Label
                            cPLSL.Label = "SL";

                            // Legend
                            cPLSL.ShowInLegend = !(mslLegend);

                            mslLegend = true;

                            // Minor Color
                            cPLSL.Color = ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegColor.Value;

                            // Thickness
                            cPLSL.Thickness = ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value;

                            // Each reference line is a vertical segment at the value's x pixel,
                            // running from pixel Y 0 to three quarters of the chart height.
                            point1.X = point2.X = ValueToPixel(_math.ChartData.LSL, _szGeneral.Width, dataMin, dataMax);
                            point1.Y = 0;
                            point2.Y = _szGeneral.Height * .75;

                            cPLSL.AddNode(new ChartPoint(point1, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                _math.ChartData.LSL, 0.0, null, null, null));
                            // The second node carries the formatted value and the short tag, so
                            // the text belongs to the 0.75-height end of the segment.
                            cPLSL.AddNode(new ChartPoint(point2, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                _math.ChartData.LSL, double.NaN, DPApplication.GetValueString(_math.ChartData.LSL), null, null));
                            (cPLSL.Nodes.LastOrDefault() as ChartPoint).TextOnPoint = "LSL";
                            // Adding the Lower Specification Limit Column Chart Primitive to the list
                            _primitiveList.Add(cPLSL);

                            #endregion

                            #region Upper Specification Limit

                            // The upper limit reuses the SL label and style but stays out of the
                            // legend, so LSL and USL share one legend entry.
                            ChartPrimitive cPUSL = new ChartPrimitive();
                            // Label
                            cPUSL.Label = "SL";

                            // Legend
                            cPUSL.ShowInLegend = false;

                            // Minor Color
                            cPUSL.Color = ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegColor.Value;

                            // Thickness
                            cPUSL.Thickness = ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value;

                            point1.X = point2.X = ValueToPixel(_math.ChartData.USL, _szGeneral.Width, dataMin, dataMax);
                            point1.Y = 0;
                            point2.Y = _szGeneral.Height * .75;

                            cPUSL.AddNode(new ChartPoint(point1, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                _math.ChartData.USL, double.NaN, null, null, null));
                            cPUSL.AddNode(new ChartPoint(point2, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                _math.ChartData.USL, double.NaN, DPApplication.GetValueString(_math.ChartData.USL), null, null));
                            (cPUSL.Nodes.LastOrDefault() as ChartPoint).TextOnPoint = "USL";
                            // Adding the Upper Specification Limit Column Chart Primitive to the list
                            _primitiveList.Add(cPUSL);

                            #endregion

                            break;

                        case Display.CtrlLim:
                            #region Upper Control Limit

                            // Column, x axis, y axis
                            ChartPrimitive cPUCL = new ChartPrimitive();
                            // Label
                            cPUCL.Label = "CL";

                            // Legend
                            cPUCL.ShowInLegend = !(rslLegend);

                            rslLegend = true;

                            // Minor Color
                            cPUCL.Color = ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegColor.Value;

                            // Thickness
                            cPUCL.Thickness = ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegThickness.Value;

                            // Control limits come from the math object, whereas specification
                            // limits come from the chart data.
                            point1.X = point2.X = ValueToPixel(_math.UCL, _szGeneral.Width, dataMin, dataMax);
                            point1.Y = 0;
                            point2.Y = _szGeneral.Height * .75;

                            cPUCL.AddNode(new ChartPoint(point1, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                _math.UCL, 0.0, null, null, null));
                            cPUCL.AddNode(new ChartPoint(point2, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                _math.UCL, double.NaN, DPApplication.GetValueString(_math.UCL), null, null));
                            (cPUCL.Nodes.LastOrDefault() as ChartPoint).TextOnPoint = "UCL";
                            // Adding the Upper Control Limit Column Chart Primitive to the list
                            _primitiveList.Add(cPUCL);

                            #endregion

                            #region Lower Control Limit

                            ChartPrimitive cPLCL = new ChartPrimitive();
                            // Label
                            cPLCL.Label = "CL";

                            // Legend
                            cPLCL.ShowInLegend = false;

                            // Minor Color
                            cPLCL.Color = ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegColor.Value;

                            // Thickness
                            cPLCL.Thickness = ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegThickness.Value;

                            point1.X = point2.X = ValueToPixel(_math.LCL, _szGeneral.Width, dataMin, dataMax);
                            point1.Y = 0;
                            point2.Y = _szGeneral.Height * .75;

                            cPLCL.AddNode(new ChartPoint(point1, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                _math.LCL, 0.0, null, null, null));
                            cPLCL.AddNode(new ChartPoint(point2, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                _math.LCL, double.NaN, DPApplication.GetValueString(_math.LCL), null, null));
                            (cPLCL.Nodes.LastOrDefault() as ChartPoint).TextOnPoint = "LCL";
                            // Adding the Lower Control Limit Column Chart Primitive to the list
                            _primitiveList.Add(cPLCL);

                            #endregion

                            break;

                        case Display.Nominal:
                            #region Nominal

                            // Column, x axis, y axis
                            ChartPrimitive cPNOM = new ChartPrimitive();
                            // Label
                            cPNOM.Label = "NOM";

                            // Legend
                            cPNOM.ShowInLegend = !(nomLegend);

                            nomLegend = true;

                            // Minor Color
                            cPNOM.Color = ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegColor.Value;

                            // Thickness
                            cPNOM.Thickness = ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegThickness.Value;
                            // Nominal is drawn as a single line, so its one primitive carries the
                            // legend entry.
                            point1.X = point2.X = ValueToPixel(_math.ChartData.Nominal, _szGeneral.Width, dataMin, dataMax);
                            point1.Y = 0;
                            point2.Y = _szGeneral.Height * .75;

                            cPNOM.AddNode(new ChartPoint(point1, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                _math.ChartData.Nominal, 0.0, null, null, null));
                            cPNOM.AddNode(new ChartPoint(point2, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                _math.ChartData.Nominal, double.NaN, DPApplication.GetValueString(_math.ChartData.Nominal), null, null));
                            (cPNOM.Nodes.LastOrDefault() as ChartPoint).TextOnPoint = "NOM";
                            // Adding the Nominal Column Chart Primitive to the list
                            _primitiveList.Add(cPNOM);

                            #endregion

                            break;

                        case Display.Mean:
                            #region Mean

                            // Column, x axis, y axis
                            ChartPrimitive cPMEAN = new ChartPrimitive();
                            // Label
                            cPMEAN.Label = " Mean";

                            // Legend
                            cPMEAN.ShowInLegend = !(meanLegend);

                            meanLegend = true;

                            // Minor Color
                            cPMEAN.Color = ChartGlobalParameters.Current.LineParams.MeanLineInfo.RegColor.Value;

                            // Thickness
                            cPMEAN.Thickness = ChartGlobalParameters.Current.LineParams.MeanLineInfo.RegThickness.Value;
                            // The mean line is placed at the computed mean; the range pass did not
                            // widen the axis for this value.
                            point1.X = point2.X = ValueToPixel(_math.Mean, _szGeneral.Width, dataMin, dataMax);
                            point1.Y = 0;
                            point2.Y = _szGeneral.Height * .75;

                            cPMEAN.AddNode(new ChartPoint(point1, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                _math.Mean, 0.0, null, null, null));
                            cPMEAN.AddNode(new ChartPoint(point2, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                _math.Mean, double.NaN, DPApplication.GetValueString(_math.Mean), null, null));
                            (cPMEAN.Nodes.LastOrDefault() as ChartPoint).TextOnPoint = "MEAN";
                            // Adding the Mean Column Chart Primitive to the list
                            _primitiveList.Add(cPMEAN);

                            #endregion

                            break;

                        default:
                            #region Min/Max Sigma

                            // Multiple of the standard deviation for this option: Sigma (value 4)
                            // gives 1, Sigma6 (value 9) gives 6.
                            int s = Convert.ToInt32(iter) - 3;

                            #region -Sigma

                            // Column, x axis, y axis
                            ChartPrimitive cPMinSIGMA = new ChartPrimitive();
                            // Label
                            cPMinSIGMA.Label = "Sigma";

                            // Legend
                            cPMinSIGMA.ShowInLegend = !(sigmaLegend);

                            sigmaLegend = true;

                            // Minor Color
                            cPMinSIGMA.Color = ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value;

                            // Thickness
                            cPMinSIGMA.Thickness = ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value;

                            // Lower line at Mean − s·StdDev. With Mean 15, StdDev 2 and Sigma2
                            // this is 15 − 2·2 = 11, tagged "-2s".
                            baseValue = _math.Mean - _math.StdDev * s;
                            point1.X = point2.X = ValueToPixel(baseValue, _szGeneral.Width, dataMin, dataMax);
                            point1.Y = 0;
                            point2.Y = _szGeneral.Height * .75;

                            cPMinSIGMA.AddNode(new ChartPoint(point1, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                baseValue, 0.0, null, null, null));
                            cPMinSIGMA.AddNode(new ChartPoint(point2, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                baseValue, double.NaN, DPApplication.GetValueString(baseValue), null, null));
                            (cPMinSIGMA.Nodes.LastOrDefault() as ChartPoint).TextOnPoint = "-" + s + "s";
                            // Adding the Minimum Sigma Column Chart Primitive to the list
                            _primitiveList.Add(cPMinSIGMA);

                            #endregion

                            #region +Sigma

                            // Column, x axis, y axis
                            ChartPrimitive cPMaxSIGMA = new ChartPrimitive();
                            // Legend
                            cPMaxSIGMA.ShowInLegend = false;

                            // Minor Color
                            cPMaxSIGMA.Color = ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value;

                            // Thickness
                            cPMaxSIGMA.Thickness = ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value;

                            // Upper line at Mean + s·StdDev, tagged without a sign. It has no
                            // Label and never appears in the legend.
                            baseValue = _math.Mean + _math.StdDev * s;
                            point1.X = point2.X = ValueToPixel(baseValue, _szGeneral.Width, dataMin, dataMax);
                            point1.Y = 0;
                            point2.Y = _szGeneral.Height * .75;

                            cPMaxSIGMA.AddNode(new ChartPoint(point1, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                baseValue, 0.0, null, null, null));
                            cPMaxSIGMA.AddNode(new ChartPoint(point2, ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                                baseValue, double.NaN, DPApplication.GetValueString(baseValue), null, null));
                            (cPMaxSIGMA.Nodes.LastOrDefault() as ChartPoint).TextOnPoint = s + "s";
                            // Adding the Maximum Sigma Column Chart Primitive to the list
                            _primitiveList.Add(cPMaxSIGMA);

                            #endregion

                            #endregion

                            break;
                    }
                }
            }

            #region Lines on x and y axis

            double xp1;
            double xp2;
            double psx = (dataMax - dataMin) / 10;
            double psy = yMax / 10;
            double pxx = _szGeneral.Width / 10;
            double pyx = _szGeneral.Height / 10;

            // Eleven labels per axis (q = 0..10) mark ten equal steps across each axis.
            for (int q = 0; q <= 10; ++q)
            {
                // X label values step from dataMin to dataMax. With 9.5 and 20.5 the step is 1.1,
                // giving 9.5, 10.6, … 20.5.
                xp1 = dataMin + q * psx;
                // Y label values run from 0 to yMax and are placed at tenths of the chart height.
                xp2 = q * psy;

                SPCLabel xAxisLabel = new SPCLabel();
                xAxisLabel.Text = DPApplication.GetValueString(xp1);
                xAxisLabel.Position = q * pxx;

                _coordinateInfoObj.XAxisLabelList.Add(xAxisLabel);

                SPCLabel yAxisLabel = new SPCLabel();
                yAxisLabel.Text = DPApplication.GetValueString(xp2);
                yAxisLabel.Position = q * pyx;

                _coordinateInfoObj.YAxisLabelList_Left.Add(yAxisLabel);
            }

            #endregion

            // Label angles come from the histogram-specific angle settings.
            _coordinateInfoObj.XAxisLabelAngle = _chartData.Parameters.LabelAngleParams.XLabelAngel_HistoChart;
            _coordinateInfoObj.YAxisLabelAngle = _chartData.Parameters.LabelAngleParams.YLabelAngel_HistoChart;
        }

        /// <summary>
        /// Creates a column for Histo Chart
        /// </summary>
        /// <param name="pixelX">X axis pixel position</param>
        /// <param name="pixelY">Y axis pixel position</param>
        /// <param name="height">Column height</param>
        /// <param name="width">Column width</param>
        /// <param name="xValue">Column X Value</param>
        /// <param name="yValue">Column Y Value</param>
        /// <param name="columnColor">Column Color</param>
        /// <returns>The created column</returns>
        private ChartColumn CreateColumn(double pixelX, double pixelY, double height, double width, double xValue, double yValue,
                                         Color columnColor)
        {
            // Wraps one bar in a ChartColumn holding a single ColumnInfo. The column label shows
            // the bar's x value and the info text shows its count.
            ChartColumn column = new ChartColumn();


            column.Label = DPApplication.GetValueString(xValue);

            ColumnInfo nodeInfo = new ColumnInfo();
            // Width is set on the column itself, while position, height and colour go into
            // nodeInfo.
            column.Width = width;

            nodeInfo.SetData(new Point(pixelX, pixelY), height, columnColor, xValue, yValue,
                                         DPApplication.GetValueString(yValue));

            column.AddData(nodeInfo);

            return column;
        }
    }
}
