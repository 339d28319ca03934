/*
 * Draws a Pareto chart for variable data. GetParameters runs SPCParetoVariableMath over the chart
 * data, and AddChart then uses its result. Each entry becomes a column whose height is its share
 * of TotalBad on a 0 to 1 scale. A line of cumulative shares runs across the same column
 * positions, and the left axis gets percentage labels from 0% to 100%.
 */
using System;
using System.Linq;
using DBHandler;
using System.Windows;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCParetoVariableChartHandler : SPCParetoChartHandler
    {
        public SPCParetoVariableChartHandler(CoordinateInfo info)
            : base(info)
        {

        }

        /// <summary>
        /// Initial must run before the math object is built from _chartDatas; the chart is drawn
        /// only if Compute succeeds.
        /// </summary>
        protected override bool GetParameters()
        {
            Initial();

            _math = new SPCParetoVariableMath(_chartDatas);
            if (!_math.Compute())
                return false;
            else
                return true;
        }


        protected override void AddChart()
        {
            // Clearing first drops axis labels left from an earlier draw, so labels do not pile up
            // on a redraw.
            _coordinateInfoObj.Clear();
            Double xValue, yValue;


            //add pareto colunms
            ChartPrimitive pareto = new ChartPrimitive();

            pareto.ShowInLegend = false;
            // Pixel position of value 0 on the 0 to 1 scale; each column height below is measured
            // from this baseline.
            double fZeroYValue = SPCChartsHandler.ValueToPixel(0, _szGeneral.Height, 0, 1);
            for (int i = 0; i < _math.ParetoArray.Count; i++)
            {
                // x
                xValue = SPCChartsHandler.IndexToPixel_Column(i, _szGeneral.Width, _math.ParetoArray.Count);
                // y
                yValue = SPCChartsHandler.ValueToPixel(_math.TotalBad == 0 ? 0 : _math.ParetoArray[i].Bad / _math.TotalBad, _szGeneral.Height, 0, 1);


                ColumnInfo columnInfo = new ColumnInfo();
                // Colour is chosen by column index, and the raw Bad count is passed both as a
                // value and as display text.
                columnInfo.SetData(new Point(xValue, yValue), yValue - fZeroYValue, ColorSet.GetColor(i), double.NaN,
                    _math.ParetoArray[i].Bad, _math.ParetoArray[i].Bad.ToString());

                ChartColumn column = new ChartColumn();
                column.Width = SPCChartsHandler.GetColumnWidth(_szGeneral.Width, _math.ParetoArray.Count );
                column.AddData(columnInfo);

                pareto.AddNode(column);



                // add x axis lable
                SPCLabel lable = new SPCLabel(_math.ParetoArray[i].XLabel, xValue);
                // Each x-axis label uses the same pixel x as its column, so the two stay aligned.
                _coordinateInfoObj.XAxisLabelList.Add(lable);
            }

            _primitiveList.Add(pareto);


            //add line
            ChartPrimitive paretoLine = new ChartPrimitive();
            paretoLine.Label = "Pareto Line";
            paretoLine.ShowInLegend = false;
            paretoLine.Color = Colors.YellowGreen;
            paretoLine.Thickness = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegThickness.Value;
            // Running total of shares; it persists across iterations so each point shows the
            // cumulative percentage so far.
            double tempValue = 0.0;
            for (int i = 0; i < _math.ParetoArray.Count; i++)
            {
                xValue = SPCChartsHandler.IndexToPixel_Column(i, _szGeneral.Width, _math.ParetoArray.Count);

                // Shares of 0.5, 0.3 and 0.2 give points at 0.5, 0.8 and 1.0, labelled 50.0%,
                // 80.0% and 100.0%.
                tempValue += _math.TotalBad == 0 ? 0 : _math.ParetoArray[i].Bad / _math.TotalBad;
                // y
                yValue = SPCChartsHandler.ValueToPixel(tempValue, _szGeneral.Height, 0, 1);

                ChartPoint point = new ChartPoint(new Point(xValue, yValue),
                    ChartPoint.MarkerTypes.CIRCLE, Color.FromRgb(0x00, 0xff, 0x00),
                    double.NaN, tempValue,null,  string.Format("{0:0.0%}", tempValue), null);
                paretoLine.AddNode(point);
            }

            _primitiveList.Add(paretoLine);

            // Eleven labels, 0% to 100% in steps of 10%; with a height of 200 they sit at
            // positions 0, 20, up to 200.
            double fLableHeight = this._szGeneral.Height / 10;
            for (int i = 0; i <= 10; i++)
            {
                SPCLabel lable = new SPCLabel();
                lable.Text = string.Format("{0:0%}", i * (0.1) );
                lable.Position = i * fLableHeight;
                _coordinateInfoObj.YAxisLabelList_Left.Add(lable);
            }

            // Label angles come from the Pareto variable chart settings in the chart parameters.
            _coordinateInfoObj.XAxisLabelAngle = _chartData.Parameters.LabelAngleParams.XLabelAngel_ParetoVarChart;
            _coordinateInfoObj.YAxisLabelAngle = _chartData.Parameters.LabelAngleParams.YLabelAngel_ParetoVarChart;
        }

    }
}
