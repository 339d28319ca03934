/*
 * Draws one bar or box-and-whisker per measured variable. GetParameters computes statistics for
 * each variable into a shared list, and AddChart turns that list into primitives and axis labels.
 * YScale scales each variable against its own tolerance band, so all bars share one LSL line and
 * one USL line, placed diff pixels either side of the chart center, with diff derived from
 * CalcFurthest. AddChart sets the whisker mode before CalcFurthest reads it. Whisker mode draws
 * quartiles, median, non-outlier limits and outliers; the other mode draws actual low/high, mean
 * and mean ± 3 sigma. GetCellValueString serves cells from the first variable's statistics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    //Used to draw a bar-whisker chart
    public class SPCBarWhiskerChartHandler : SPCChartsHandler
    {
        /// <summary>
        /// Holds one entry per variable whose statistics computed successfully and is rebuilt by
        /// GetParameters; after a failed Compute its indexes no longer line up with VariableList.
        /// </summary>
        private List<SPCStatisticsReportMath> _statisticReportMathList = new List<SPCStatisticsReportMath>();
        /// <summary>
        /// Set at the start of AddChart from the chart parameters; CalcFurthest reads it, so it
        /// must be set before that call.
        /// </summary>
        private SPCBarWhiskerChartParameters.Mode _whiskerChartMode;
        /// <summary>
        /// Returns the field itself rather than a copy, so callers see the list that GetParameters
        /// refills.
        /// </summary>
        public List<SPCStatisticsReportMath> StatisticReportMathList
        {
            get { return _statisticReportMathList; } 
        }

        public SPCBarWhiskerChartHandler(CoordinateInfo info)
            : base(info)
        {
            
        }

        /// <summary>
        /// Get string from StatisticsMath
        /// </summary>
        public string GetCellValueString(string name)
        {
            // With no statistics (GetParameters not run, or every Compute failed) the result is
            // null, the same as for an unknown name.
            if (StatisticReportMathList == null || StatisticReportMathList.Count == 0)
            {
                return null;
            }
            // Only the first variable's statistics are consulted, even when several bars are
            // drawn.
            var math = StatisticReportMathList[0];
            //has not contain this name
            if (!math.Result.Items.Contains(name))
            {
                return null;
            }
            //check if visible
            if (!SPCCalculationParameters.Current.CapabilityThresholdParams.RegIsCalcuCapabilityOutCtrl.Value
                && !InControl(math))
            {
                // Reached only when capability for out-of-control data is switched off and the
                // first variable is not in control; these capability cells then read "NONE".
                if (name.Equals("PP%", StringComparison.CurrentCultureIgnoreCase)
                    || name.Equals("Pr", StringComparison.CurrentCultureIgnoreCase)
                    || name.Equals("Ppk", StringComparison.CurrentCultureIgnoreCase)

                    || name.Equals("PC%", StringComparison.CurrentCultureIgnoreCase)
                    || name.Equals("Cr", StringComparison.CurrentCultureIgnoreCase)
                    || name.Equals("Cpk", StringComparison.CurrentCultureIgnoreCase)

                    || name.Equals("Est Sigma", StringComparison.CurrentCultureIgnoreCase)
                    || name.Equals("Pp", StringComparison.CurrentCultureIgnoreCase)
                    || name.Equals("Cp", StringComparison.CurrentCultureIgnoreCase))
                {
                    return "NONE";
                }
            }
            //CP or PP isn't visible when dim are double-side
            if (!SPCCalculationParameters.Current.CapabilityThresholdParams.RegIsCalcuCpPpOneSided.Value
                && ChartData.Variable.IsOneSideSpecLimits())
            {
                // Reached when one-sided Cp/Pp calculation is switched off and the handler's
                // ChartData variable, not the math's, has one-sided limits.
                if (name.Equals("Pp", StringComparison.CurrentCultureIgnoreCase)
                    || name.Equals("Cp", StringComparison.CurrentCultureIgnoreCase))
                {
                    return "NONE";
                }
            }
            //PPk show capable
            if (!SPCCalculationParameters.Current.CapabilityThresholdParams.RegIsUseEstimatedStdDev.Value)
            {
                // When estimated standard deviation is off these cells return null rather than
                // "NONE"; because the checks run in order, a name already caught above (for
                // example Ppk while out of control) still returns "NONE".
                if (name.Equals("Ppk Capable", StringComparison.CurrentCultureIgnoreCase)
                    //PP% invisible
                    || name.Equals("PP%", StringComparison.CurrentCultureIgnoreCase)
                    //Pr invisible
                    || name.Equals("Pr", StringComparison.CurrentCultureIgnoreCase)
                    //PPK invisible
                    || name.Equals("Ppk", StringComparison.CurrentCultureIgnoreCase)
                    //PP Invisible
                    || name.Equals("Pp", StringComparison.CurrentCultureIgnoreCase))
                {
                    return null;
                }
            }
            // Any name not hidden by the checks above is formatted by the statistics result.
            return math.Result.GetValueFormatString(name);
        }

        /// <summary>
        /// Check if in control
        /// </summary>
        private bool InControl(SPCStatisticsReportMath math)
        {
            // A null math and a missing "In Control" value both count as not in control.
            if (math == null)
            {
                return false;
            }
            return math.Result.GetBoolValue("In Control", false);
        }
       
        //Return parameters for chart handler
        protected override bool GetParameters()
        {
            // Cleared first so that an early return or a repeated run never leaves statistics from
            // an earlier dataset.
            _statisticReportMathList.Clear();

            // The data-count check applies only to subgroups larger than one; for example,
            // subgroup size 5 with 20 minimum subgroups needs 100 points, so 99 points report an
            // error and stop.
            if (SPCCalculationParameters.Current.SubgroupParams.RegSubgroupSize.Value > 1 
                && _chartData.Count < SPCCalculationParameters.Current.SubgroupParams.RegMinSubgroups.Value
                                      * SPCCalculationParameters.Current.SubgroupParams.RegSubgroupSize.Value)
            {
                ExceptionHandler.ThrowException(SPCMathBase.MSG_DataNotEnough(), true);
                return false;
            }
            //calculate statistics for each variable
            for(int i = 0;i < _chartData.VariableList.Count; i++)
            {
                // Each variable gets its own chart data holding only its values plus the shared
                // transaction list, so its statistics are computed independently.
                var subChartData = new SPCChartData(_chartData.Parameters);
                subChartData.SetData(_chartData.VariableList[i].ToList(), _chartData.TransactionList);
                var math = new SPCStatisticsReportMath(subChartData);
                // Variables whose Compute fails get no bar; the method still returns true even if
                // none succeed.
                if (math.Compute())
                {
                    _statisticReportMathList.Add(math);
                }
            }
            return true;    
        }

        /// <summary>
        /// Anaylsis _chartData to gengerate _coordinateInfoObj and _primitiveList
        /// </summary>
        protected override void AddChart()
        {
            // Reset first because the steps below only add labels to it.
            _coordinateInfoObj.Clear();

            // Must be read before CalcFurthest, which uses this mode to widen the scale.
            _whiskerChartMode = _chartData.Parameters.BarWhiskerChartParams.RegWhiskerType.Value;

            //One variable, One bar
            int nBarNum = _statisticReportMathList.Count;

            Point ctrPnt = new Point(_szGeneral.Width / 2, _szGeneral.Height / 2);

            double x1, x2;
            double y1, y2;
            //Add speclimit lines
            y1 = y2 = ctrPnt.Y;
            // Largest distance of any plotted value from its tolerance center, in half-tolerance
            // units, and never less than 1.5.
            double nMaxFurthest = CalcFurthest();
            // Pixels per half tolerance, chosen so the furthest value lands 45% of the height from
            // the center: height 400 and furthest 1.5 give 0.45 × 400 / 1.5 = 120, so LSL sits at
            // 200 − 120 = 80 and USL at 320; a furthest of 3 halves diff to 60.
            double diff = 0.45 * _szGeneral.Height / nMaxFurthest;
            x1 = 0;
            x2 = _szGeneral.Width;
            // This matches where YScale places a value equal to LSL; USL sits the same distance on
            // the other side.
            y1 = y2 = ctrPnt.Y - diff;
            var pLineLSL = new ChartPrimitive();
            pLineLSL.Label = "";
            pLineLSL.ShowInLegend = false;
            pLineLSL.HitTest = false;
            pLineLSL.Color = ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegColor.Value;
            pLineLSL.Thickness = ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value;
            pLineLSL.AddNode(new ChartPoint(new Point(x1, y1), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
            pLineLSL.AddNode(new ChartPoint(new Point(x2, y2), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
            _primitiveList.Add(pLineLSL);
            //Add labels
            var tipLSL = new SPCLabel();
            tipLSL.Text = "LSL";
            tipLSL.Position = y1;
            // The Y-axis labels only name the limits, because each bar is scaled to its own
            // tolerance and there is no shared numeric scale.
            _coordinateInfoObj.YAxisLabelList_Left.Add(tipLSL);

            y1 = y2 = ctrPnt.Y + diff;
            var pLineUSL = new ChartPrimitive();
            pLineUSL.Label = "";
            pLineUSL.ShowInLegend = false;
            pLineUSL.HitTest = false;
            pLineUSL.Color = ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegColor.Value;
            pLineUSL.Thickness = ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value;
            pLineUSL.AddNode(new ChartPoint(new Point(x1, y1), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
            pLineUSL.AddNode(new ChartPoint(new Point(x2, y2), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
            _primitiveList.Add(pLineUSL);
            //Add labels
            tipLSL = new SPCLabel();
            tipLSL.Text = "USL";
            tipLSL.Position = y1;
            _coordinateInfoObj.YAxisLabelList_Left.Add(tipLSL);

            //Calculate X label format
            var charWidth = (1 + SystemOptions.Current.SystemGeneralParams.RegDecimals.Value) * 2;//width is double than the height
            var maxName = _statisticReportMathList.Select(p => p.ChartData.Dimension_Feature_Variable_Name).OrderByDescending(n => n.Length).FirstOrDefault() ?? string.Empty;
            // rowNum is the longest name's character count divided by charWidth, rounded up: 19
            // characters at width 8 give 3 rows. Every label is padded to this many rows below.
            int rowNum = maxName.Length / charWidth;
            if (maxName.Length % charWidth != 0)
            {
                rowNum++;
            }

            double lsl = 0;
            double h = 0;

            double totalx = 0;
            // Each slot is an equal share of the chart width, capped at 180: width 1000 with 4
            // bars gives 180, and with 10 bars gives 100.
            double width = Math.Min(180, _szGeneral.Width / _statisticReportMathList.Count);

            // One shared primitive collects whisker-end diamonds and outlier markers from all
            // bars; it is added after the loop.
            ChartPrimitive pOutlier = new ChartPrimitive();
            pOutlier.Label = "";
            pOutlier.ShowInLegend = false;
            pOutlier.HitTest = true;
            pOutlier.IsSuccessive = false;

            //Go thru all variables
            for (int i = 0; i < nBarNum; i++)
            {
                var math = _statisticReportMathList[i];
                double center = 0;
                //Y axis format
                lsl = math.ChartData.LSL;
                // h is half the tolerance; together with lsl it gives YScale the band that this
                // variable's values are measured against.
                h = (math.ChartData.UpperTolerance - math.ChartData.LowerTolerance) * 0.5;
                // A zero band would divide by zero in YScale, so the variable is reported and
                // skipped; totalx is not advanced, so the next bar takes its slot.
                if (h == 0)//tolerance hasn't been set, skip it
                {
                    ExceptionHandler.ThrowException(string.Format(
                        DPApplication.GetAppResource("strToleranceNotSetWarning"), 
                        math.ChartData.Variable.Dim_Feature_Variable_Name), true);
                    continue;
                }
                else
                {
                    center = math.ChartData.Nominal;
                }

                //Add Nominal line
                y1 = y2 = YScale(ctrPnt.Y, _szGeneral.Height, 0, diff, center, lsl, h);
                // Slots are laid side by side from the left, each spanning totalx to totalx +
                // width.
                x1 = totalx;
                totalx += width;
                x2 = x1 + width;
                // The nominal line crosses the slot, inset by 5% of the width at each end (ratio_6
                // × 0.5); with an asymmetric tolerance it lies off the band's middle.
                const double ratio_6 = 0.1;
                var pLineNominal = new ChartPrimitive();
                pLineNominal.Label = "";
                pLineNominal.HitTest = false;
                pLineNominal.ShowInLegend = false;
                pLineNominal.Thickness = ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegThickness.Value;
                pLineNominal.AddNode(new ChartPoint(new Point(x1 + width * ratio_6 * 0.5, y1), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
                pLineNominal.AddNode(new ChartPoint(new Point(x2 - width * ratio_6 * 0.5, y2), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
                _primitiveList.Add(pLineNominal);
                // The NOM label is added once, at the first variable's nominal position, and only
                // when variable 0 was not skipped.
                if (i == 0)
                {
                    //Add labels
                    tipLSL = new SPCLabel();
                    tipLSL.Text = "NOM";
                    tipLSL.Position = y1;
                    _coordinateInfoObj.YAxisLabelList_Left.Add(tipLSL);
                }

                //Add bottom a line
                var value = math.Result.GetDoubleValue("Actual Low", 0);
                if (_whiskerChartMode == SPCBarWhiskerChartParameters.Mode.WhiskerMode)
                {
                    value = math.Result.GetDoubleValue("25th Quartile", 0);
                }
                y2 = YScale(ctrPnt.Y, _szGeneral.Height, 0, diff, value, lsl, h);
                value = math.Result.GetDoubleValue("Actual High", 0);
                if (_whiskerChartMode == SPCBarWhiskerChartParameters.Mode.WhiskerMode)
                {
                    value = math.Result.GetDoubleValue("75th Quartile", 0);
                }
                y1 = YScale(ctrPnt.Y, _szGeneral.Height, 0, diff, value, lsl, h);

                //Add ouside rectangle
                x1 += width * 0.25;
                x2 -= width * 0.25;
                var pBox = new ChartPrimitive();
                pBox.Label = "";
                pBox.Color = System.Windows.Media.Colors.Blue;
                pBox.HitTest = false;
                pBox.ShowInLegend = false;
                pBox.Thickness = 1;
                if (_chartData.Parameters.BarWhiskerChartParams.RegIsFillRectangles.Value)
                {
                    pBox.BrushFill = System.Windows.Media.Brushes.Blue;
                }
                // Five nodes trace the rectangle and return to the start to close it.
                pBox.AddNode(new ChartPoint(new Point(x1, y1), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
                pBox.AddNode(new ChartPoint(new Point(x1, y2), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
                pBox.AddNode(new ChartPoint(new Point(x2, y2), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
                pBox.AddNode(new ChartPoint(new Point(x2, y1), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
                pBox.AddNode(new ChartPoint(new Point(x1, y1), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
                _primitiveList.Add(pBox);

                //Add middle line
                value = math.Result.GetDoubleValue("Mean", 0);
                if (_whiskerChartMode == SPCBarWhiskerChartParameters.Mode.WhiskerMode)
                {
                    value = math.Result.GetDoubleValue("Median", 0);
                }
                y1 = YScale(ctrPnt.Y, _szGeneral.Height, 0, diff, value, lsl, h);
                y2 = y1;
                var pLineMean = new ChartPrimitive();
                pLineMean.Label = "";
                pLineMean.ShowInLegend = false;
                pLineMean.HitTest = false;
                pLineMean.Color = System.Windows.Media.Colors.Yellow;
                pLineMean.AddNode(new ChartPoint(new Point(x1, y2), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent, Double.NaN, Double.NaN,
                                    null, DPApplication.GetValueString(value), null));
                pLineMean.AddNode(new ChartPoint(new Point(x2, y1), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent, Double.NaN, Double.NaN,
                                    null, DPApplication.GetValueString(value), null));
                _primitiveList.Add(pLineMean);

                //USL                
                value = math.Result.GetDoubleValue("Mean", 0)
                    + math.Result.GetDoubleValue("3 Sigma", 0);
                if (_whiskerChartMode == SPCBarWhiskerChartParameters.Mode.WhiskerMode)
                {
                    value = math.Result.GetDoubleValue("HighNonOutlier", 0);
                }
                y2 = YScale(ctrPnt.Y, _szGeneral.Height, 0, diff, value, lsl, h);

                var valueTip = math.Result.GetDoubleValue("Actual High", 0);
                if (_whiskerChartMode == SPCBarWhiskerChartParameters.Mode.WhiskerMode)
                {
                    valueTip = math.Result.GetDoubleValue("75th Quartile", 0);
                }
                y1 = YScale(ctrPnt.Y, _szGeneral.Height, 0, diff, valueTip, lsl, h);

                // A second 25% step moves x1 to the slot's middle, and x2 = x1 makes the whisker
                // vertical; the lower whisker, the X label and the outlier points reuse this x.
                x1 += width * 0.25;
                x2 = x1;

                // The diamond marking the whisker end goes into the shared outlier primitive, not
                // into the line.
                pOutlier.AddNode(new ChartPoint(new Point(x1, y2), ChartPoint.MarkerTypes.DIAMONE, System.Windows.Media.Colors.Orange, double.NaN, value, null, 
                    DPApplication.GetValueString(value), null));
                var pLineUCL = new ChartPrimitive();
                pLineUCL.Label = "";
                pLineUCL.ShowInLegend = false;
                pLineUCL.HitTest = false;
                pLineUCL.Color = System.Windows.Media.Colors.Orange;
                pLineUCL.AddNode(new ChartPoint(new Point(x1, y2), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent, Double.NaN, Double.NaN,
                                    null, DPApplication.GetValueString(value), null));
                pLineUCL.AddNode(new ChartPoint(new Point(x2, y1), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent, Double.NaN, Double.NaN,
                                    null, DPApplication.GetValueString(valueTip), null));
                _primitiveList.Add(pLineUCL);

                //LSL
                value = math.Result.GetDoubleValue("Mean", 0)
                    - math.Result.GetDoubleValue("3 Sigma", 0);
                if (_whiskerChartMode == SPCBarWhiskerChartParameters.Mode.WhiskerMode)
                {
                    value = math.Result.GetDoubleValue("LowNonOutlier", 0);
                }
                y2 = YScale(ctrPnt.Y, _szGeneral.Height, 0, diff, value, lsl, h);

                valueTip = math.Result.GetDoubleValue("Actual Low", 0);
                if (_whiskerChartMode == SPCBarWhiskerChartParameters.Mode.WhiskerMode)
                {
                    valueTip = math.Result.GetDoubleValue("25th Quartile", 0);
                }
                y1 = YScale(ctrPnt.Y, _szGeneral.Height, 0, diff, valueTip, lsl, h);

                pOutlier.AddNode(new ChartPoint(new Point(x1, y2), ChartPoint.MarkerTypes.DIAMONE, System.Windows.Media.Colors.Orange, double.NaN, value, null,
                    DPApplication.GetValueString(value), null));
                var pLineLCL = new ChartPrimitive();
                pLineLCL.Label = "";
                pLineLCL.ShowInLegend = false;
                pLineLCL.HitTest = false;
                pLineLCL.Color = System.Windows.Media.Colors.Orange;
                pLineLCL.AddNode(new ChartPoint(new Point(x1, y2), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent, Double.NaN, Double.NaN,
                                    null, DPApplication.GetValueString(value), null));
                pLineLCL.AddNode(new ChartPoint(new Point(x2, y1), ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent, Double.NaN, Double.NaN,
                                    null, DPApplication.GetValueString(valueTip), null));
                _primitiveList.Add(pLineLCL);

                // The name is wrapped into lines of at most charWidth units, with full-width
                // characters counting 2. If a character does not fit and the line is exactly full
                // (tag 0), the line ends before that character and it starts the next line;
                // otherwise (tag 1) the character stays on the current line. For example, width 8
                // and "ABCDEFGHIJ" break before 'I', and "IJ" is emitted at the last character.
                var strTip = new SPCLabel();
                int countEachline = 0, tmpCount = 0, startPos = 0, curWidth = 0;
                for (; tmpCount < math.ChartData.Dimension_Feature_Variable_Name.Length; tmpCount++)
                {
                    int curCharWidth = DPApplication.IsFullWidthChar(math.ChartData.Dimension_Feature_Variable_Name[tmpCount]) ? 2 : 1;
                    if (curWidth + curCharWidth <= charWidth)
                    {
                        curWidth += curCharWidth;
                        if (tmpCount == (math.ChartData.Dimension_Feature_Variable_Name.Length - 1))
                        {
                            strTip.Text += math.ChartData.Dimension_Feature_Variable_Name.Substring(startPos, tmpCount - startPos + 1) + "\n";
                            ++countEachline;
                        }
                    }
                    else
                    {
                        int tag = curWidth == charWidth ? 0 : 1;
                        strTip.Text += math.ChartData.Dimension_Feature_Variable_Name.Substring(startPos, tmpCount - startPos + tag) + "\n";
                        startPos = tmpCount + tag;
                        curWidth = tag == 0 ? curCharWidth : 0;
                        ++countEachline;
                        // With tag 0 the overflowing character opened a new line; if it is also
                        // the last character it must be emitted here, because the branch that fits
                        // characters never reaches it.
                        if (tag == 0 && tmpCount == (math.ChartData.Dimension_Feature_Variable_Name.Length - 1))
                        {
                            strTip.Text += math.ChartData.Dimension_Feature_Variable_Name.Substring(startPos) + "\n";
                            ++countEachline;
                        }
                    }
                }
                // Empty rows pad each label to rowNum so all X labels have the same height; rowNum
                // counts characters, so a name with full-width characters can need more lines and
                // then gets no padding.
                for (; countEachline < rowNum; countEachline++)
                {
                    strTip.Text += "\n";
                }
                // Drops the trailing newline left by the last line or by the padding.
                strTip.Text = strTip.Text.Substring(0, strTip.Text.Length - 1);
                // The label is centered on the whisker's x.
                strTip.Position = x1;
                _coordinateInfoObj.XAxisLabelList.Add(strTip);

                //Outliers
                if (_whiskerChartMode == SPCBarWhiskerChartParameters.Mode.WhiskerMode)
                {
                    DPKeyValues keyValues = new DPKeyValues();
                    ChartHelper.CaculateSpecifications(math.ChartData, keyValues);

                    //Scatter plot
                    foreach (var transactionData in math.ChartData.SortDataObj.SortList)
                    {
                        // Points without a value are skipped; outliers are drawn in red without a
                        // marker shape and far outliers as yellow triangles, all on the bar's
                        // center line.
                        if (transactionData.Data_Value == null)
                        {
                            continue;
                        }
                        if (transactionData.Outlier == Transaction_Data.OutlierType.Outlier)
                        {
                            y2 = YScale(ctrPnt.Y, _szGeneral.Height, 0, diff, transactionData.Data_Value.Value, lsl, h);
                            pOutlier.AddNode(new ChartPoint(new Point(x1, y2), ChartPoint.MarkerTypes.NONE, Colors.Red, Double.NaN, transactionData.Data_Value.GetValueOrDefault(0),
                                    null, DPApplication.GetValueString(transactionData.Data_Value.GetValueOrDefault(0)), null));
                        }
                        else if (transactionData.Outlier == Transaction_Data.OutlierType.FarOutlier)
                        {
                            y2 = YScale(ctrPnt.Y, _szGeneral.Height, 0, diff, transactionData.Data_Value.Value, lsl, h);
                            pOutlier.AddNode(new ChartPoint(new Point(x1, y2), ChartPoint.MarkerTypes.TRIANGLE, Colors.Yellow, Double.NaN, transactionData.Data_Value.GetValueOrDefault(0),
                                    null, DPApplication.GetValueString(transactionData.Data_Value.GetValueOrDefault(0)), null));
                        }
                    }
                } 
            }

            //Add outlier, so that it will draw at top
            if (pOutlier.Nodes.Count != 0)
            {
                // Added only when it holds any nodes; each drawn bar contributes two whisker
                // diamonds, so this means at least one bar was drawn.
                _primitiveList.Add(pOutlier);
            }

            _coordinateInfoObj.XAxisLabelAngle = _chartData.Parameters.LabelAngleParams.XLabelAngel_BarWhiskerChart;
            _coordinateInfoObj.YAxisLabelAngle = _chartData.Parameters.LabelAngleParams.YLabelAngel_BarWhiskerChart;
        }

        /// <summary>
        /// Calculate furthest distance from the tolerance center, in half-tolerance units
        /// </summary>
        private double CalcFurthest()
        {
            // Starts at 1.5 half-tolerances, so the scale never zooms in closer than 1.5 bands
            // from center even when all values lie inside.
            double diff = 1.5;
            for (int i = 0; i < _statisticReportMathList.Count; i++)
            {
                var math = _statisticReportMathList[i];
                // Zero-tolerance variables are skipped here too, matching AddChart.
                double h = (math.ChartData.UpperTolerance - math.ChartData.LowerTolerance) / 2;
                if (h == 0)//tolerance hasn't been set, skip it
                {
                    continue;
                }
                // center is the middle of the band (LSL + h), the point YScale maps to the chart
                // center; d1 and d2 measure how far above and below it the actual extremes reach.
                double center = math.ChartData.LSL + h;
                double d1 = (math.Result.GetDoubleValue("Actual High", 0) - center) / h;
                double d2 = (center - math.Result.GetDoubleValue("Actual Low", 0)) / h;
                diff = Math.Max(d1, diff);
                diff = Math.Max(d2, diff);

                // In whisker mode, mean ± 3 × "Sigma" can also widen the scale; d2 works out to
                // center − (mean − 3 sigma).
                if (_whiskerChartMode == SPCBarWhiskerChartParameters.Mode.WhiskerMode)
                {
                    d1 = (math.Result.GetDoubleValue("Mean", 0)
                     + 3 * math.Result.GetDoubleValue("Sigma", 0) - center) / h;
                    d2 = (center - math.Result.GetDoubleValue("Mean", 0)
                        + 3 * math.Result.GetDoubleValue("Sigma", 0)) / h;
                    diff = Math.Max(d1, diff);
                    diff = Math.Max(d2, diff);
                }
            }
            return diff;
        }
        /// <summary>
        /// Calculate value toward y-axis position
        /// </summary>
        private double YScale(double center, double top, double bottom, double spec, double yValue, double Sc1, double Sc2)
	    {
		    double yVal;
            // Measures the value's offset from the band middle (Sc1 + Sc2) in units of Sc2 and
            // scales it by spec pixels: with center 200, top 400, spec 120, Sc1 9.9 and Sc2 0.1,
            // the value 10.0 gives 200 and 10.1 gives 200 − 120 = 80.
            yVal = center - ((spec * (yValue - Sc1 - Sc2)) / Sc2);
            // Clamps to the range from bottom to top, so values beyond the scale stick to the
            // edge.
            yVal = yVal > bottom ? yVal : bottom;
            yVal = yVal < top ? yVal : top;
            // Flips the result so larger values get larger results: 80 becomes 400 − 80 = 320, the
            // position of the USL line.
            return top - yVal;
	    }
    }
}
