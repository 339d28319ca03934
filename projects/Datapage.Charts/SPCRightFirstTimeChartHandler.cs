/*
 * Builds the right-first-time chart: a stacked column per DataList entry showing defective and
 * conforming part counts, plus two percentage lines for conforming parts and conforming features.
 * GetParameters writes the summary text and runs SPCRightFirstTimeMath, passing back the result of
 * its Compute, and AddColumnChart then reads the math's DataList. Columns use a part-count scale
 * with 20% headroom, labelled on the right axis. The percentage lines use a fixed 0–100 scale
 * labelled on the left axis, and both share the same X positions.
 */
using System;
using System.Linq;
using System.Windows.Media;
using System.Windows;
using DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCRightFirstTimeChartHandler : SPCChartsHandler
    {
        #region Variables

        /// <summary>
        /// Created anew on every GetParameters call; AddColumnChart and AddLine read its DataList,
        /// so they depend on GetParameters having run.
        /// </summary>
        SPCRightFirstTimeMath _math;

        #endregion

        #region Constructor

        public SPCRightFirstTimeChartHandler(CoordinateInfo coorInfo)
            : base(coorInfo)
        {
            _coordinateInfoObj.IsMovingXCoordinatesAround = true;
        }

        #endregion

        #region override base

        protected override bool GetParameters()
        {
            // The summary joins the process number, the apply-to mode in upper case and the period
            // query mode.
            _summaryText = "Process NO: " + _chartData.RFTConditions.ProcessNoValue + ",   " + _chartData.RFTConditions.ApplyToMode.ToString().ToUpper() + ",   " + _chartData.RFTConditions.PeriodQueryMode.ToString();
            

            _math = new SPCRightFirstTimeMath(_chartData);

            return _math.Compute();
        }

        protected override void AddChart()
        {
            AddColumnChart();
        }
        #endregion

        #region Column Chartm RFT
        void AddColumnChart()
        {
            _coordinateInfoObj.Clear();
            double x, y;

            // Get the max data
            double maxData = _math.DataList.Max(p => p.TotalParts) * 1.2;

            // Create logical primitive: Nodes
            ChartPrimitive primitiveNodes = new ChartPrimitive();
            primitiveNodes.ShowInLegend = false;
            // The column scale tops out 20% above the largest total, so a maximum of 50 parts
            // gives 60 and leaves room above the tallest column. y0 is the pixel of a zero count,
            // where every segment starts.
            double y0 = ValueToPixel(0, _szGeneral.Height, 0, maxData);

            #region Generate the Nodes

            for (int i = 0; i < _math.DataList.Count; i++)
            {
                ChartColumn column = new ChartColumn();
                column.Width = GetColumnWidth(_szGeneral.Width, _math.DataList.Count);

                // Non-conforming part's color is red
                x = IndexToPixel_Column(i, _szGeneral.Width, _math.DataList.Count);

                ColumnInfo nonConformingPartsColumn = new ColumnInfo();
                // The red segment runs from zero up to the defective count. It is built even when
                // that count is zero, because the green segment reads its Height, but it is only
                // added to the column when the count is non-zero.
                y = ValueToPixel(_math.DataList[i].DefectiveParts, _szGeneral.Height, 0, maxData);
                nonConformingPartsColumn.TextOnColumn = _math.DataList[i].DefectiveParts.ToString();
                nonConformingPartsColumn.SetData(new Point(x, y), y - y0, Colors.Red, i, _math.DataList[i].DefectiveParts, nonConformingPartsColumn.TextOnColumn);
                if (_math.DataList[i].DefectiveParts != 0)
                {
                    column.AddData(nonConformingPartsColumn);
                }

                // The green segment is skipped when every part is defective. Its top sits at the
                // total count and its height leaves out the red segment, so for 2 defective of 10
                // it spans counts 2 to 10 and is labelled with the conforming count.
                if ((_math.DataList[i].DefectiveParts) != (_math.DataList[i].TotalParts))
                {
                    // Conforming part's color is green
                    ColumnInfo conformingPartsColumn = new ColumnInfo();
                    y = ValueToPixel(_math.DataList[i].TotalParts, _szGeneral.Height, 0, maxData);
                    conformingPartsColumn.TextOnColumn = _math.DataList[i].ConformingParts.ToString();
                    conformingPartsColumn.SetData(new Point(x, y), y - y0 - nonConformingPartsColumn.Height, Colors.Green, i, _math.DataList[i].ConformingParts, conformingPartsColumn.TextOnColumn);
                    column.AddData(conformingPartsColumn);
                }

                // A column with no segments, meaning zero total parts, is left out, but its X
                // label below is still added so the entry keeps its slot.
                if (column.ColumnInfos.Count != 0)
                {
                    primitiveNodes.AddNode(column);
                }

                SPCLabel  asisLabel = new SPCLabel(_math.DataList[i].Label, x);

                _coordinateInfoObj.XAxisLabelAngle = -90;

                _coordinateInfoObj.XAxisLabelList.Add(asisLabel);
            }

            _primitiveList.Add(primitiveNodes);

            #endregion

            #region Generate the %RFT Part line

            // endIndex ends up one past the last entry with a non-zero total, so trailing empty
            // entries get no line points; totals 5, 0, 3, 0, 0 give 3. If every total is zero, the
            // loop ends at -1 and both line loops below do nothing.
            int endIndex = _math.DataList.Count - 1;

            for (; endIndex >= 0; endIndex--)
            {
                if (_math.DataList[endIndex].TotalParts != 0)
                {
                    endIndex++;
                    break;
                }
            }

            ChartPrimitive primitiveRftLine1 = new ChartPrimitive();
                        
            primitiveRftLine1.Label = "% RFT Parts";
            primitiveRftLine1.ShowInLegend = true;
            primitiveRftLine1.Color = Colors.Black;
            primitiveRftLine1.Thickness = 2;

            // Only entries with a non-zero conforming count get a point, placed at the column's X
            // and at the conforming-parts percentage on the 0–100 scale. The point is tagged with
            // its one-based position and shows the value to two decimals, or no text when the
            // percentage is zero.
            for (int i = 0; i < endIndex; i++)
            {
                if ((primitiveRftLine1.Nodes.Count != 0) || (_math.DataList[i].ConformingParts != 0))
                {
                     if (_math.DataList[i].ConformingParts != 0)
                     {
                        double val = _math.DataList[i].ConformingPartsPercentage;

                        x = IndexToPixel_Column(i, _szGeneral.Width, _math.DataList.Count);
                        y = ValueToPixel(val, _szGeneral.Height, 0, 100);

                        ChartPoint chartPoint = new ChartPoint(new Point(x, y), ChartPoint.MarkerTypes.CIRCLE, Colors.Black, i, val, (i + 1).ToString(), DPApplication.IsNotZero(val) ? DPApplication.GetValueString(val, 2) : null, null);
                        chartPoint.TextOnPoint = chartPoint.TipOnLock;
                        primitiveRftLine1.AddNode(chartPoint);
                     }
                }
            }
            _primitiveList.Add(primitiveRftLine1);

            #endregion

            #region RFT Feature
            // Generate another ChartPrimitive(%RFT Feature)
            ChartPrimitive primitiveRftLine2 = new ChartPrimitive();

            primitiveRftLine2.Label = "% RFT Features";
            primitiveRftLine2.ShowInLegend = true;
            primitiveRftLine2.Color = Colors.Blue;
            primitiveRftLine2.Thickness = 2;

            // Follows the same rules as the parts line, but is driven by the conforming feature
            // count and percentage and drawn in blue.
            for (int i = 0; i < endIndex; i++)
            {
                if ((primitiveRftLine2.Nodes.Count != 0) || (_math.DataList[i].ConformingFeatures != 0))
                {
                    if (_math.DataList[i].ConformingFeatures != 0)
                    {
                        double val = _math.DataList[i].ConformingFeaturesPercentage;

                        x = IndexToPixel_Column(i, _szGeneral.Width, _math.DataList.Count);
                        y = ValueToPixel(val, _szGeneral.Height, 0, 100);

                        ChartPoint chartPoint = new ChartPoint(new Point(x, y), ChartPoint.MarkerTypes.CIRCLE, Colors.Blue, i, val, (i + 1).ToString(), DPApplication.IsNotZero(val) ? DPApplication.GetValueString(val, 2) : null, null);
                        chartPoint.TextOnPoint = chartPoint.TipOnLock;
                        primitiveRftLine2.AddNode(chartPoint);
                    }
                }
            }
            _primitiveList.Add(primitiveRftLine2);

 #endregion

            #region //Ticks
            //Ticks

            double num = _szGeneral.Height / 5;
            // The right axis shows part counts, spaced evenly up to maxData.
            double n = maxData / 5;

            // Six rows sit at fifths of the plot height. The left label is the percentage (0% to
            // 100% in 20% steps) and the right label is the part count, for example 0, 12, 24, 36,
            // 48, 60 when the scale tops out at 60. A grey line crosses the full width at each
            // row.
            for (int i = 0; i <= 5; i++)
            {
                SPCLabel textBlockLabel = new SPCLabel();
                textBlockLabel.Text = ((i * 20).ToString() + "%");
                textBlockLabel.Position = i * num;
                _coordinateInfoObj.YAxisLabelList_Left.Add(textBlockLabel);

                textBlockLabel = new SPCLabel();
                textBlockLabel.Text = (i * n).ToString("0.##");
                textBlockLabel.Position = i * num;
                _coordinateInfoObj.YAxisLabelList_Right.Add(textBlockLabel);

                ChartPrimitive tickingLince = new ChartPrimitive();
                tickingLince.ShowInLegend = false;
                tickingLince.Color = Colors.Gray;
                tickingLince.Thickness = 1;
                tickingLince.AddNode(new ChartPoint(new Point(0, textBlockLabel.Position), ChartPoint.MarkerTypes.CIRCLE, Colors.Gray, Double.NaN, Double.NaN, null, null, null));
                tickingLince.AddNode(new ChartPoint(new Point(_szGeneral.Width, textBlockLabel.Position), ChartPoint.MarkerTypes.CIRCLE, Colors.Gray, Double.NaN, Double.NaN, null, null, null));
                _primitiveList.Add(tickingLince);
            }

            #endregion
        }

        /// <summary>
        /// Draws one percentage series as separate line pieces, broken at entries whose chosen
        /// count is zero. Points are added until a zero is met; the method then scans forward to
        /// the next non-zero entry, stopping at the last index, and recurses from there to start a
        /// new primitive. Each recursive call adds its own primitive before returning, so later
        /// pieces enter _primitiveList ahead of earlier ones.
        /// </summary>
        void AddLine(int startIndex, Color lineColor, bool isConformingParts)
        {
            ChartPrimitive cl = new ChartPrimitive();

            cl.ShowInLegend = false;
            cl.Color = lineColor;
            cl.Thickness = 2;

            for (int i = startIndex; i < _math.DataList.Count; i++)
            {
                if ((isConformingParts ? _math.DataList[i].ConformingParts : _math.DataList[i].ConformingFeatures) == 0)
                {
                    int k;
                    do
                    {
                        i++;
                        if (i >= _math.DataList.Count - 1)
                        {
                            break;
                        }

                        k = isConformingParts ? _math.DataList[i].ConformingParts : _math.DataList[i].ConformingFeatures;
                    }
                    while (k == 0);

                    AddLine(i, lineColor, isConformingParts);

                    break;
                }
                else
                {
                    double val = isConformingParts ? _math.DataList[i].ConformingPartsPercentage : _math.DataList[i].ConformingFeaturesPercentage;

                    double x = IndexToPixel_Column(i, _szGeneral.Width, _math.DataList.Count);

                    double y = ValueToPixel(val, _szGeneral.Height, 0, 100);

                    ChartPoint chartPoint = new ChartPoint(new Point(x, y), ChartPoint.MarkerTypes.CIRCLE, lineColor, i, val, (i + 1).ToString(), DPApplication.IsNotZero(val) ? DPApplication.GetValueString(val, 2) : null, null);

                    chartPoint.TextOnPoint = chartPoint.TipOnLock;

                    cl.AddNode(chartPoint);
                }
            }

            _primitiveList.Add(cl);
        }

        #endregion
    }
}
