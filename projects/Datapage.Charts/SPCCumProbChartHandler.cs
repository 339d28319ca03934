/*
 * Draws a cumulative probability chart: a scatter of the computed points, a best-fit line between
 * two endpoints, and labels on both axes. GetParameters builds and runs the math object. AddChart
 * reads that object's points, ranges and labels and converts each value to pixels with
 * ValueToPixel against the general plot size. AddChart depends on a successful GetParameters,
 * because every value it draws comes from that object.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCCumProbChartHandler : SPCChartsHandler
    {
        private SPCCumulativeProbabilityMath _math;

        public SPCCumProbChartHandler(CoordinateInfo info)
            : base(info)
        {
            _coordinateInfoObj.IsMovingXCoordinatesAround = true;
        }

        protected override bool GetParameters()
        {
            // A false result from Compute ends GetParameters with false.
            _math = new SPCCumulativeProbabilityMath(_chartData, 50, 33);
            if (!_math.Compute())
                return false;       
            return true;
        }

        protected override void AddChart()
        {
            _coordinateInfoObj.Clear();

            //--------------------------------------------------------------------------------------
            //   Add cum probability scatter plot
            //--------------------------------------------------------------------------------------

            ChartPrimitive plot = new ChartPrimitive();
            plot.ShowInLegend = false;
            plot.IsSuccessive = false;
            // Each point is mapped with the X range onto the width and the Y range onto the
            // height. It keeps its raw values and their display strings alongside the pixel
            // position.
            for (int i = 0; i < _math.PlotPoints; i++)
            {
                double x = ValueToPixel(_math.Points[i].X, _szGeneral.Width, _math.XMin, _math.XMax);
                double y = ValueToPixel(_math.Points[i].Y, _szGeneral.Height, _math.YMin, _math.YMax);
                plot.AddNode(new ChartPoint(new Point(x, y), ChartPoint.MarkerTypes.CIRCLE,
                    ChartGlobalParameters.Current.LineParams.DataLineInfo.RegColor.Value, _math.Points[i].X, _math.Points[i].Y,
                    DPApplication.GetValueString(_math.Points[i].X), DPApplication.GetValueString(_math.Points[i].Y), null));
            }
            _primitiveList.Add(plot);

            //------------------------------------------------------------------------------------------
            //   Add best fit line
            //------------------------------------------------------------------------------------------

            ChartPrimitive fit = new ChartPrimitive();
            fit.Label = "Best Fit";
            fit.Color = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegColor.Value;
            fit.Thickness = 1.5;
            // The best-fit line is built from just its two endpoints. They are drawn without
            // markers and carry no display strings.
            double x0 = ValueToPixel(_math.BestFit0.X, _szGeneral.Width, _math.XMin, _math.XMax);
            double y0 = ValueToPixel(_math.BestFit0.Y, _szGeneral.Height, _math.YMin, _math.YMax);
            double x1 = ValueToPixel(_math.BestFit1.X, _szGeneral.Width, _math.XMin, _math.XMax);
            double y1 = ValueToPixel(_math.BestFit1.Y, _szGeneral.Height, _math.YMin, _math.YMax);
            fit.AddNode(new ChartPoint(new Point(x0, y0), ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                _math.BestFit0.X, _math.BestFit0.Y, null, null, null));
            fit.AddNode(new ChartPoint(new Point(x1, y1), ChartPoint.MarkerTypes.NONE, Colors.Transparent,
                _math.BestFit1.X, _math.BestFit1.Y, null, null, null));
            _primitiveList.Add(fit);

            //---------------------------------------------------------------------------------------
            //   Add axis labels
            //---------------------------------------------------------------------------------------

            double pos = 0;

            for (int i = 0; i < _math.LabelCount; i++)
            {
                // Labels whose mapped position falls outside 0 to the plot height are dropped. The
                // text comes from AxisLabel while the position comes from LabelPosition, so the
                // shown value and its place are read from two arrays at the same index.
                pos = ValueToPixel(_math.LabelPosition[i], _szGeneral.Height, _math.YMin, _math.YMax);
                if (pos <= _szGeneral.Height  &&  pos >= 0.0)
                {
                    SPCLabel label = new SPCLabel();
                    label.Text = DPApplication.GetValueString(_math.AxisLabel[i]);
                    label.Position = pos;
                    _coordinateInfoObj.YAxisLabelList_Left.Add(label);
                }
            }

            //-------------------------------------------------------------------------------------------
            //   Put both x axis values in the group, one will become invisible, one will remain visible
            //-------------------------------------------------------------------------------------------

            if (_math.XIncr > 0.0)
            {
                // The loop steps by twice XIncr, so every other increment gets a label. For
                // example, XMin 0, XMax 10 and XIncr 1 give labels at 0, 2, 4, 6, 8 and 10.
                for (double order = _math.XMin; order <= _math.XMax; order += (2 * _math.XIncr))
                {
                    // The XIncr check above keeps this loop from running forever: with a zero step
                    // order never changes, and with a negative step it never passes XMax.
                    pos = ValueToPixel(order, _szGeneral.Width, _math.XMin, _math.XMax);
                    SPCLabel label = new SPCLabel();
                    label.Text = DPApplication.GetValueString(order);
                    label.Position = pos;
                    _coordinateInfoObj.XAxisLabelList.Add(label);
                }
            }

            // The label angles are taken from the cumulative probability entries of the label
            // angle parameters.
            _coordinateInfoObj.XAxisLabelAngle = _chartData.Parameters.LabelAngleParams.XLabelAngel_CumProbChart;
            _coordinateInfoObj.YAxisLabelAngle = _chartData.Parameters.LabelAngleParams.YLabelAngel_CumProbChart;
        }
    }
}
