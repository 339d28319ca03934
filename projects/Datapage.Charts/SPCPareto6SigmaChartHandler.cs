/*
 * Draws a Pareto column chart of per-item sigma values, with one column and one X-axis label per
 * entry of the math object's ParetoArray. GetParameters must run before AddChart, because it
 * builds the SPCPareto6SigmaMath instance that AddChart casts _math to and reads MaxSigma and
 * ParetoArray from.
 */
using System;
using System.Linq;

using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCPareto6SigmaChartHandler : SPCParetoChartHandler
    {
        public SPCPareto6SigmaChartHandler(CoordinateInfo info) : base(info)
        {
        }

        protected override bool GetParameters()
        {
            // Initial runs before the math object is built, so that object is built from the
            // current _chartDatas.
            Initial();
            _math = new SPCPareto6SigmaMath(_chartDatas);
            if (!_math.Compute())
            {
                return false;
            }
            return true;
        }

        protected override void AddChart()
        {
            _coordinateInfoObj.Clear();

            // create chart
            ChartPrimitive currentChart = new ChartPrimitive();
            _primitiveList.Add(currentChart);

            currentChart.ShowInLegend = false;
            // create chart nodes.
            double maxSigma = ((SPCPareto6SigmaMath)_math).MaxSigma;
            // Starting from min(0, first sigma) keeps zero inside the vertical range, so every
            // column has a baseline to grow from. Index [0] means ParetoArray must not be empty
            // here.
            double minSigma = Math.Min(0, _math.ParetoArray[0].Sigma);
            for (int i = 1; i < _math.ParetoArray.Count; ++i)
            {
                minSigma = Math.Min(minSigma, _math.ParetoArray[i].Sigma);
            }

            int ccnt = 0;

            // Pixel height of value 0; each column's height is y - zero, so negative sigmas extend
            // below the baseline.
            double zero = SPCChartsHandler.ValueToPixel(0, _szGeneral.Height, minSigma, maxSigma);
            for (int i = 0; i < _math.ParetoArray.Count; ++i)
            {
                double x = SPCChartsHandler.IndexToPixel_Column(i, _szGeneral.Width, _math.ParetoArray.Count);
                double y = SPCChartsHandler.ValueToPixel(_math.ParetoArray[i].Sigma, _szGeneral.Height, minSigma, maxSigma);

                ColumnInfo iii = new ColumnInfo();
                // Colors advance with ccnt, one per column. The label text shows the sigma itself,
                // while the value six times the sigma is passed alongside it.
                iii.SetData(new System.Windows.Point(x, y), y - zero, ColorSet.GetColor(ccnt++), double.NaN,
                    _math.ParetoArray[i].Sigma * 6, DPApplication.GetValueString(_math.ParetoArray[i].Sigma));

                ChartColumn varNode = new ChartColumn();
                varNode.Width = SPCChartsHandler.GetColumnWidth(_szGeneral.Width, _math.ParetoArray.Count);
                varNode.Label = _math.ParetoArray[i].FeatureVariableName;
                varNode.AddData(iii);

                currentChart.AddNode(varNode);

                SPCLabel xLabel = new SPCLabel(_math.ParetoArray[i].XLabel, x);
                _coordinateInfoObj.XAxisLabelList.Add(xLabel);
            }

            // calculate labels here
            double valueStep = (((SPCPareto6SigmaMath)_math).MaxSigma) * 6.0 / 10.0;
            double positionStep = _szGeneral.Height / 10;
            // Eleven left-axis labels run from 0 to 6 × MaxSigma in equal steps. For example,
            // MaxSigma 0.5 gives a step of 0.3 and labels 0, 0.3 … 3.0, placed a tenth of the
            // height apart.
            for (int i = 0; i <= 10; ++i)
            {
                SPCLabel info = new SPCLabel();
                info.Text = DPApplication.GetValueString(i * valueStep) + " ";
                info.Position = i * positionStep;
                _coordinateInfoObj.YAxisLabelList_Left.Add(info);
            }

            // Label angles come from the chart parameters specific to this chart type.
            _coordinateInfoObj.XAxisLabelAngle = _chartData.Parameters.LabelAngleParams.XLabelAngel_Pareto6SChart;
            _coordinateInfoObj.YAxisLabelAngle = _chartData.Parameters.LabelAngleParams.YLabelAngel_Pareto6SChart;
        }
    }
}
