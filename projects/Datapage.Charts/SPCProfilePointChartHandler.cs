/*
 * Draws a profile point line chart for one variable. FillDataSource loads the values and adds
 * tolerance and zero lines, then AddChart lets the base line chart draw and marks the lowest and
 * highest points. The Y-axis coordinates are suppressed by an empty override.
 */
using System.Linq;
using System.Windows.Media;
using System.Collections.Generic;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCProfilePointChartHandler : SPCLineChartHandler
    {
        public SPCProfilePointChartHandler(CoordinateInfo coorInfo)
            : base(coorInfo)
        {
        }

        protected override bool FillDataSource()
        {
            Variable variable = _chartData.Variable;
            if (variable == null)
            {
                return false;
            }

            // Values come from the parent variable's HitTValues when there is a parent, otherwise
            // from the profile point deviations of the last transaction; with neither, the value
            // list stays empty but the method still returns true.
            if (variable.ParentVar != null)
            {
                MainValues.AddRange(variable.ParentVar.HitTValues.Select(p => new LinePoint(p)));
            }
            else if (_chartData.LastTransaction != null)
            {
                MainValues.AddRange(variable.GetProfilePointsDev(_chartData.LastTransaction).Select(p => new LinePoint(p)));
            }

            // Both tolerance lines are drawn in red at the raw tolerance values, but only the
            // upper one carries the "Tolerance" name; the green zero line is always added.
            if (variable.UpperTolerance != null)
            {
                _lines.Add(new HorizontalLine(variable.UpperTolerance.Value, 1, Colors.Red,
                    variable.UpperTolerance.Value.ToString(), "Tolerance", false));
            }
            if (variable.LowerTolerance != null)
            {
                _lines.Add(new HorizontalLine(variable.LowerTolerance.Value, 1, Colors.Red,
                    variable.LowerTolerance.Value.ToString(), null, false));
            }

            _lines.Add(new HorizontalLine(0, 1, Colors.Green, "0"));

            return true;
        }

        protected override void AddChart()
        {
            base.AddChart();
            if (_mainValues.Count == 0)
            {
                return;
            }

            // Expects the first primitive to be the data line holding ChartPoint nodes; Cast
            // throws if any node is another type. Every point equal to the minimum or maximum is
            // marked, so tied extremes all get a blue cross.
            ChartPrimitive primitive = _primitiveList.FirstOrDefault();
            if (primitive != null)
            {
                double minValue = _mainValues.Min(p => p.Value);
                double maxValue = _mainValues.Max(p => p.Value);
                foreach (ChartPoint point in primitive.Nodes.Cast<ChartPoint>())
                {
                    if (point.YValue == minValue || point.YValue == maxValue)
                    {
                        point.PtMarkerType = ChartPoint.MarkerTypes.CROSS;
                        point.Color = Colors.Blue;
                    }
                }
            }
        }

        protected override void CreateYAxisCoordinates(int count, int decimals, double yMin, double yMax)
        {
            //NO Ycoordinates
        }
    }
}
