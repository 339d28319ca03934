/*
 * Draws a two-part control chart from SPCSubgroupChartMath: the upper half plots each subgroup's
 * mean or median against its X control limits, and the lower half plots each subgroup's range or
 * sigma against its own limits. GetParameters runs the math and builds the Cp/Cpk summary,
 * PreAddChart works out the value range of each half into the four range fields, and AddChart then
 * draws points and horizontal reference lines scaled to those ranges. The single sub-chart type
 * setting decides what both halves plot: MEDIAN gives median over range, SIGMA gives mean over
 * sigma, and any other value gives mean over range.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCSubgroupChartHandler : SPCChartsHandler
    {
        #region Variables

        /// <summary>
        /// Set by GetParameters and read by every drawing method; its Subgroups, limits and centre
        /// lines supply all plotted values.
        /// </summary>
        SPCSubgroupChartMath _math;

        /// <summary>
        /// Value ranges mapped onto the pixel height of the upper and lower halves; PreAddChart
        /// fills them so every point and reference line of a half fits inside its range.
        /// </summary>
        double _upperMax;
        double _upperMin;
        double _lowerMax;
        double _lowerMin;

        #endregion

        #region Constructor

        public SPCSubgroupChartHandler(CoordinateInfo info)
            : base(info)
        {
        }

        #endregion

        #region implementation of base

        protected override bool GetParameters()
        {
            _math = new SPCSubgroupChartMath(_chartData);
            // On failure this returns false before the summary text is touched.
            if (!_math.Compute())
            {
                return false;
            }
            // Set the summary text.
            _summaryText = "CP=" + DPApplication.GetValueString(_math.Cp) + "    ";
            _summaryText += "CPK=" + DPApplication.GetValueString(_math.Cpk);

            return true;
        }

        protected override void PreAddChart()
        {
            _upperMin = _math.UpperMin;
            _upperMax = _math.UpperMax;
            _lowerMax = _math.LowerMax;
            // The lower half starts at the range/sigma lower control limit, or lower when a
            // plotted value falls below it.
            bool isSigma = DBHandler.SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value == SUBChartType.SIGMA;
            // Reads the same sub-chart setting as AddLowerChartLine, so the lower range matches
            // what is actually plotted.
            _lowerMin = _math.Subgroups.Aggregate(_math.RLcl, (m, s) => Math.Min(m, isSigma ? s.Sigma : s.Range));

            // Each range is widened to take in its control limits so the limit lines stay on the
            // chart; UpperMin 9.9 and UpperMax 10.3 with limits 9.8 and 10.4 give an upper range
            // of 9.8 to 10.4. The lower range reaches up to RUcl the same way.
            _upperMin = Math.Min(_upperMin, _math.XLcl);
            _upperMax = Math.Max(_upperMax, _math.XUcl);
            _lowerMax = Math.Max(_lowerMax, _math.RUcl);

            // With tolerances shown, the upper range also covers LSL and USL, so the spec lines
            // drawn in AddUpperControlLines stay in view.
            if (_chartData.Parameters.ControlChartParams.RegDisplayTolerance.Value)
            {
                _upperMin = Math.Min(_upperMin, _math.ChartData.LSL);
                _upperMax = Math.Max(_upperMax, _math.ChartData.USL);
            }
        }

        protected override void AddChart()
        {
            // Both halves use the ranges from PreAddChart, so it must have run first.
            AddUpperChart();
            AddLowerChart();

            // Adjust the X and Y axis angle.
            _coordinateInfoObj.XAxisLabelAngle = _chartData.Parameters.LabelAngleParams.XLabelAngel_SubChart;
            _coordinateInfoObj.YAxisLabelAngle = _chartData.Parameters.LabelAngleParams.YLabelAngel_SubChart;
        }

        #endregion

        #region Upper Chart

        void AddUpperChart()
        {
            // With no subgroups, neither the data line nor the reference lines are drawn.
            if (_math.Subgroups.Count > 0)
            {
                AddUpperChartLine();
                AddUpperControlLines();
            }
        }

        void AddUpperChartLine()
        {
            ChartPrimitive cp = new ChartPrimitive();

            cp.Label = "Data";
            cp.ShowInLegend = false;
            cp.Color = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegColor.Value;
            cp.Thickness = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegThickness.Value;

            int count = _math.Subgroups.Count;

            for (int i = 0; i < _math.Subgroups.Count; i++)
            {
                double v;
                if (DBHandler.SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value == SUBChartType.MEDIAN) /* Median */
                {
                    v = _math.Subgroups[i].Median;
                }
                else
                {
                    v = _math.Subgroups[i].Mean;
                }

                #region Generate PointList

                // X spreads the subgroups across the upper half's width by index; Y maps the value
                // into _upperMin.._upperMax.
                double x = SPCChartsHandler.IndexToPixel(i, _szUpperHalf.Width, count);

                double y = SPCChartsHandler.ValueToPixel(v, _szUpperHalf.Height, _upperMin, _upperMax);

                // A failed mean test gives a cross marker. The colour is judged on its own: a
                // value inside the X control limits (edges included) is good, anything outside is
                // out of control, and a subgroup holding out-of-tolerance data takes the
                // out-of-tolerance colour regardless.
                ChartPoint.MarkerTypes type = (_math.Subgroups[i].TestResult.IsMeanTestPassed ? ChartPoint.MarkerTypes.CIRCLE : ChartPoint.MarkerTypes.XCROSS);                

                Color color = (v >= _math.XLcl && v <= _math.XUcl ? ColorGood : ColorOutOfControl);

                //If the sub-group Data contains out-of-tol data.
                color = (_math.Subgroups[i].HasDataOutTol ? ColorOutOfTolerance : color);

                // The point carries the subgroup label and the subgroup's transaction records.
                cp.AddNode(new ChartPoint(new Point(x, y), type, color, i, v, _math.Subgroups[i].Label, DPApplication.GetValueString(v), _math.Subgroups[i].TransDatas));

                #endregion
            }

            _upperList.Add(cp);
        }

        void AddUpperControlLines()
        {
            // Nominal Line, USL and LSL lines
            if (_chartData.Parameters.ControlChartParams.RegDisplayTolerance.Value)
            {
                // USL carries the legend text SL. LSL passes an empty label, so it stays out of
                // the legend but still gets a value label on the Y axis.
                AddLine(_math.ChartData.Nominal, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegThickness.Value, false, "NOM", ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegColor.Value, true);
                AddLine(_math.ChartData.USL, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value, false, "SL", ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegColor.Value, true);
                AddLine(_math.ChartData.LSL, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value, false, "", ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegColor.Value, true);
            }

            // Mean Line
            AddLine(_math.XCl, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.MeanLineInfo.RegThickness.Value, false, "XMean", ChartGlobalParameters.Current.LineParams.MeanLineInfo.RegColor.Value, true);

            // Control Limits
            AddLine(_math.XUcl, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegThickness.Value, true, "CL", ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegColor.Value, true);
            // The lower control limit passes an empty label, so only the upper one adds the CL
            // legend entry; both are dashed and both get Y-axis value labels.
            AddLine(_math.XLcl, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegThickness.Value, true, "", ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegColor.Value, true);

            // Sigma Zones
            if (_chartData.Parameters.ControlChartParams.RegDisplayZones.Value)
            {
                // Zone lines split each side of the centre line into thirds, sized separately
                // above and below so unequal limits are handled; XCl 10, XUcl 10.6 and XLcl 9.7
                // give lines at 10.2, 10.4, 9.9 and 9.8. Their null label keeps them out of the
                // legend and off the Y axis.
                double delta = (_math.XUcl - _math.XCl) / 3;

                double middle = _math.XCl + delta;

                AddLine(middle, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, true);

                middle += delta;

                AddLine(middle, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, true);

                delta = (_math.XCl - _math.XLcl) / 3;

                middle = _math.XCl - delta;

                AddLine(middle, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, true);

                middle -= delta;

                AddLine(middle, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, true);
            }
        }
        #endregion

        #region Lower Chart

        void AddLowerChart()
        {
            // Same guard as the upper half: with no subgroups, nothing is drawn.
            if (_math.Subgroups.Count < 1)
            {
                return;
            }

            AddLowerChartLine();
            AddLowerControlLines();
        }

        void AddLowerChartLine()
        {

            ChartPrimitive cp = new ChartPrimitive();

            cp.ShowInLegend = false;
            cp.Color = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegColor.Value;
            cp.Thickness = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegThickness.Value;

            int count = _math.Subgroups.Count;

            for (int i = 0; i < count; i++)
            {
                double v;
                if (DBHandler.SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value == SUBChartType.SIGMA) /* Sigma */
                {
                    v = _math.Subgroups[i].Sigma;
                }
                else
                {
                    v = _math.Subgroups[i].Range;
                }

                #region Generate PointList
                double x = SPCChartsHandler.IndexToPixel(i, _szLowerHalf.Width, count);

                double y = SPCChartsHandler.ValueToPixel(v, _szLowerHalf.Height, _lowerMin, _lowerMax);

                // The marker follows the range test and the colour follows RLcl..RUcl, edges
                // included. Lower points get an empty label and no transaction data.
                ChartPoint.MarkerTypes type = (_math.Subgroups[i].TestResult.IsRangeTestPassed ? ChartPoint.MarkerTypes.CIRCLE : ChartPoint.MarkerTypes.XCROSS);

                Color color = (v >= _math.RLcl && v <= _math.RUcl ? ColorGood : ColorOutOfControl);

                cp.AddNode(new ChartPoint(new Point(x, y), type, color, i, v, String.Empty, DPApplication.GetValueString(v), null));
                #endregion
            }

            _lowerList.Add(cp);
        }

        /// <summary>
        /// Every lower reference line passes an empty or null label, so none appears in the legend.
        /// The centre and control lines still get Y-axis value labels, while the null-labelled zone
        /// lines do not. The zones are built as in the upper half, from RCl, RUcl and RLcl.
        /// </summary>
        void AddLowerControlLines()
        {
            // Mean Line
            AddLine(_math.RCl, _lowerMin, _lowerMax, ChartGlobalParameters.Current.LineParams.MeanLineInfo.RegThickness.Value, false, "", ChartGlobalParameters.Current.LineParams.MeanLineInfo.RegColor.Value, false);

            // Control Limits
            AddLine(_math.RUcl, _lowerMin, _lowerMax, ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegThickness.Value, true, "", ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegColor.Value, false);
            AddLine(_math.RLcl, _lowerMin, _lowerMax, ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegThickness.Value, true, "", ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegColor.Value, false);

            // Sigma Zones
            if (_chartData.Parameters.ControlChartParams.RegDisplayZones.Value)
            {
                double delta = (_math.RUcl - _math.RCl) / 3;

                double middle = _math.RCl + delta;

                AddLine(middle, _lowerMin, _lowerMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, false);

                middle += delta;

                AddLine(middle, _lowerMin, _lowerMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, false);

                delta = (_math.RCl - _math.RLcl) / 3;

                middle = _math.RCl - delta;

                AddLine(middle, _lowerMin, _lowerMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, false);

                middle -= delta;

                AddLine(middle, _lowerMin, _lowerMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, false);
            }
        }
        #endregion

        #region Utility Functions

        /// <summary>
        /// Draws a horizontal line across the whole width of the chosen half, at lineValue's pixel
        /// height within minData..maxData, with invisible end markers and hit testing off. An empty
        /// or null label keeps it out of the legend. A non-null label also puts the numeric value,
        /// not the label text, on the left Y axis at the same height, tagged with the half it
        /// belongs to.
        /// </summary>
        void AddLine(double lineValue, double minData, double maxData, double thickness, bool dashed, string label, Color color, bool isUpperHalf)
        {
            Size size = new Size();

            if (isUpperHalf)
            {
                size = _szUpperHalf;

            }
            else
            {
                size = _szLowerHalf;
            }

            ChartPrimitive cp = new ChartPrimitive();

            cp.Thickness = thickness;
            cp.HitTest = false;
            cp.Dashed = dashed;
            cp.ShowInLegend = !String.IsNullOrEmpty(label);
            cp.Label = label;
            cp.Color = color;

            double y = SPCChartsHandler.ValueToPixel(lineValue, size.Height, minData, maxData);

            cp.AddNode(new ChartPoint(new Point(0, y), ChartPoint.MarkerTypes.NONE, Colors.Transparent, Double.NaN, Double.NaN, null, null, null));

            cp.AddNode(new ChartPoint(new Point(size.Width, y), ChartPoint.MarkerTypes.NONE, Colors.Transparent, Double.NaN, Double.NaN, null, null, null));

            if (isUpperHalf)
            {
                _upperList.Add(cp);
            }
            else
            {
                _lowerList.Add(cp);
            }

            if (label != null)
            {
                //Add label at YAxis
                SPCLabel txt = new SPCLabel();
                txt.Host = isUpperHalf ? SPCLabel.LabelHost.UPPERHALF : SPCLabel.LabelHost.LOWERHALF;
                txt.Text = DPApplication.GetValueString(lineValue);
                txt.Position = y;
                _coordinateInfoObj.YAxisLabelList_Left.Add(txt);
            }
        }

        #endregion
    }
}
