/*
 * Draws a deviation run chart that plots each measurement minus nominal against its position in
 * the measured list. AddChart sets the vertical range from the lower and upper tolerance and
 * clears the coordinate info. It then adds the data line, then the reference lines, to the
 * primitive list. The range must be set first because every ValueToPixel call here maps into
 * _minData.._maxData. Points are marked as good, excluded or out of tolerance, and
 * out-of-tolerance markers are pinned to the edge of the range. When spec limits are on, AddLines
 * draws a middle line, the outer limits and two inner dashed levels on each side.
 */
#region Namespaces

using System.Linq;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using System.Windows;

#endregion

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCDorberioDeviatiogChartHandler : SPCChartsHandler
    {
        #region Private Members

        /// <summary>
        /// Vertical plot range in deviation units, set from the tolerances in AddChart;
        /// ValueToPixel uses it for every Y position in this class.
        /// </summary>
        private double _maxData;
        private double _minData;

        #endregion

        #region Constructor

        public SPCDorberioDeviatiogChartHandler(CoordinateInfo coorInfo) : base(coorInfo)
        {
		    // Adjust alpha count in XAxis to optimize number display.
            _coordinateInfoObj.IsMovingXCoordinatesAround = true;
            		
        }

        #endregion
        #region Add Chart

        // Add screen primitive items to the screen primitive list.
        protected override void AddChart()
        {
            // The tolerances are compared with value minus nominal further down, so the Y axis is
            // in deviation units and not raw values.
            _maxData = _chartData.UpperTolerance;
            _minData = _chartData.LowerTolerance;
            // Clears the coordinate info before AddChartLine and AddLine append axis labels to it.
            this._coordinateInfoObj.Clear();
            this.AddChartLine();
            this.AddLines();
        }

        // Add chart line to the screen primitive list.
        private void AddChartLine()
        {
            ChartPrimitive line = new ChartPrimitive();
            // An empty label with ShowInLegend false keeps the data line out of the legend.
            line.Label = "";
			line.ShowInLegend = false;
			line.Color =  ChartGlobalParameters.Current.LineParams.DataLineInfo.RegColor.Value;
			line.Thickness = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegThickness.Value;
            line.IsSuccessive = false;

            // The count includes null entries and entries without a value, so X positions follow
            // list positions and not only plotted points.
            int xmax = this._chartData.FullMeasuredTDList.Count;

            for(int i = 0; i < xmax; i++)
            {
                double xAxis = SPCChartsHandler.IndexToPixel(i, this._szGeneral.Width, xmax);
                double yAxis;
                Color color;
                ChartPoint.MarkerTypes type;
                SPCLabel s;
                // Null entries and entries without Data_Value get no marker, but the code below
                // still adds their X-axis label.
                if(this._chartData.FullMeasuredTDList[i] != null)
                {
                    if(this._chartData.FullMeasuredTDList[i].Data_Value != null)
                    {
                        // For example a reading of 10.3 with nominal 10.0 gives yValue 0.3, which
                        // is both the plotted height and the value text.
                        double yValue = this._chartData.FullMeasuredTDList[i].Data_Value.Value - this._chartData.Nominal;
                        yAxis = SPCChartsHandler.ValueToPixel(yValue, this._szGeneral.Height, this._minData, this._maxData);
                        //init them to good.
                        color = SPCChartsHandler.ColorGood;
                        type = ChartPoint.MarkerTypes.CIRCLE;
                        // Exclusion is checked first, so an excluded point gets a cross even if it
                        // is out of tolerance.
                        if(this._chartData.FullMeasuredTDList[i].Exclude)
                        {
                            color = SPCChartsHandler.ColorExclude;
                            type = ChartPoint.MarkerTypes.CROSS;
                        }
                        else if(this._chartData.Variable.IsOutOfTolPercent(this._chartData.FullMeasuredTDList[i].Data_Value.Value, 1.0))
                        {
                            if(yValue < this._chartData.LowerTolerance)
                            {
                                color = SPCChartsHandler.ColorOutOfTolerance;
                                type = ChartPoint.MarkerTypes.DownArrow;

                                // The marker is pinned to the bottom edge of the range, while the
                                // node still carries the real deviation for its value text.
                                yAxis = SPCChartsHandler.ValueToPixel(this._minData, this._szGeneral.Height, this._minData, this._maxData);
                            }
                            else if(yValue > this._chartData.UpperTolerance)
                            {
                                color = SPCChartsHandler.ColorOutOfTolerance;
                                type = ChartPoint.MarkerTypes.UpArrow;

                                yAxis = SPCChartsHandler.ValueToPixel(this._maxData, this._szGeneral.Height, this._minData, this._maxData);
                            }
                        }

                        // The node stores its screen point, marker, colour, index, deviation,
                        // 1-based label, formatted value and the source record.
                        line.AddNode(new ChartPoint(new Point(xAxis, yAxis), type, color,
                            i, yValue, (i + 1).ToString(), DPApplication.GetValueString(yValue),
                            this._chartData.FullMeasuredTDList[i]));
                        (line.Nodes.Last() as ChartPoint).Excluded = this._chartData.FullMeasuredTDList[i].Exclude;

                    }
                }

                //add X Axislabel.
                s = new SPCLabel();
                // Labels are 1-based, so index 0 is labelled "1".
                s.Text = (i + 1).ToString();
                s.Position = xAxis;
                this._coordinateInfoObj.XAxisLabelList.Add(s);
            }


            // The data line goes into the list before AddLines adds the reference lines.
            this._primitiveList.Add(line);
        }

        // Add lines to the screen primitive list.
        private void AddLines()
        {
            //Add middle line.
            if (_chartData.Parameters.RunChartParams.RegDisplaySpecLimits.Value)
            {
                // Middle line at the mean of the tolerances; for upper 0.5 and lower -0.3 it sits
                // at 0.1. Its empty label keeps it out of the legend but still adds a Y-axis
                // label.
                this.AddLine((_chartData.UpperTolerance + _chartData.LowerTolerance) / 2.0,
                    ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegThickness.Value, false, "",
                    ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegColor.Value);

                // Add spec limit lines and sigma lines.
                if (this._chartData.USL > this._chartData.LSL)
                {
                    // The loop runs for i = 3, 2, 1 and passes the fractions 1, 2/3 and 1/3 to
                    // GetUSL and GetLSL with nominal 0.0; a null result draws the line at 0.
                    int count = 3;
                    double stageValue = 1.0 / count;

                    for (int i = count; i > 0; i--)
                    {
                        double uslValue = DPApplication.GetUSL(0.0, _chartData.UpperTolerance, _chartData.LowerTolerance, stageValue * i) ?? 0.0;
                        double lslValue = DPApplication.GetLSL(0.0, _chartData.UpperTolerance, _chartData.LowerTolerance, stageValue * i) ?? 0.0;
                        if(i == count)
                        {
                            // At the full fraction the upper limit is labelled "SL" and shown in
                            // the legend, while the lower one gets an empty label and so only a
                            // Y-axis label.
                            this.AddLine(uslValue, 
                                ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value, false, "SL", 
                                ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegColor.Value);

                            this.AddLine(lslValue,
                                ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value, false, "",
                                ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegColor.Value);
                        }
                        else
                        {


						// The inner levels are dashed and gray with a null label, so they get no
						// legend entry and no Y-axis label.
						this.AddLine(uslValue, 
                                ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, Colors.Gray);
                        this.AddLine(lslValue,
                                ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, Colors.Gray);
                        
                        }
                    }
                }
            }

            
        }

        /// <summary>
        /// Draws a horizontal line across the full width at lineValue. The legend shows it only for
        /// a non-empty label, and any non-null label, even an empty one, adds a Y-axis label.
        /// </summary>
        private void AddLine(double lineValue, double thickness, bool dashed, string label, Color color)
        {
            ChartPrimitive line = new ChartPrimitive();
            line.Thickness = thickness;
            line.Dashed = dashed;
            line.HitTest = false;
			line.ShowInLegend = !string.IsNullOrEmpty(label);
			line.Label = label;
            line.Color = color;

            double yValue = SPCChartsHandler.ValueToPixel(lineValue, this._szGeneral.Height, this._minData, this._maxData);
            
            double xStart = 0.0, xEnd = _szGeneral.Width;
            // The end points have no marker and a transparent colour, so only the segment between
            // them is visible.
            line.AddNode(new ChartPoint(new Point(xStart, yValue), ChartPoint.MarkerTypes.NONE, Colors.Transparent));
            
            line.AddNode(new ChartPoint(new Point(xEnd, yValue), ChartPoint.MarkerTypes.NONE, Colors.Transparent));
            this._primitiveList.Add(line);

            // Add axis label.
            if (label != null)
            {
                SPCLabel yLabel = new SPCLabel();
                // The axis label shows the formatted line value, not the label text.
                yLabel.Text = DPApplication.GetValueString(lineValue);
                yLabel.Position = yValue;
                this._coordinateInfoObj.YAxisLabelList_Left.Add(yLabel);
            }
        }		
		


        #endregion
    }
}
