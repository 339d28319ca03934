/*
 * Turns each transaction into one stacked column that counts how many of its variable values lie
 * well inside, near the edge of, or outside their tolerance band, then draws those columns.
 * GetParameters fills _columnList from the chart data and AddPrimitiveChart reads it back, so
 * GetParameters must run first for the columns to match the current data. Column heights are
 * scaled against the number of variables, and the left axis is labelled in percent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCQualifiedRateChartHandler : SPCChartsHandler
    {
        #region Variables

        /// <summary>
        /// One entry per transaction, in transaction order; cleared and rebuilt on every
        /// GetParameters call, so repeated calls do not pile up columns.
        /// </summary>
        List<SPCGeneralColumnData> _columnList = new List<SPCGeneralColumnData>();

        #endregion
        
        #region constructor

        public SPCQualifiedRateChartHandler(CoordinateInfo coorInfo)
            : base(coorInfo)
        {
            _coordinateInfoObj.IsMovingXCoordinatesAround = true;
        }
        #endregion

        #region override base
        protected override bool GetParameters()
        {
            _columnList.Clear();
            SPCGeneralColumnData columnData = null;
            foreach (DBHandler.Transaction t in _chartData.TransactionList)
            {
                columnData = new SPCGeneralColumnData();

                // Generate XDisplayColumn
                if (_chartData.Parameters.QualifiedRateChartParams.RegXCoordDisplay.Value == "DATETIME")
                {
                    columnData.Label = t.DisplayName;
                }
                else
                {
                    // Any setting other than DATETIME is treated as a trace name; if the
                    // transaction has no such trace value, the column label stays unset.
                    DBHandler.Trace_Value traceValue = t.GetTraceValue(_chartData.Parameters.QualifiedRateChartParams.RegXCoordDisplay.Value);

                    if (traceValue != null)
                    {
                        columnData.Label = traceValue.Trace_Value1;
                    }
                }

                // Generate Sections
                int overTolCount = 0;
                int atTolCount = 0;
                int inTolCount = 0;

                // Each variable with a value falls into exactly one bucket. A missing record or a
                // null value is skipped, so the three counts can add up to less than the variable
                // count.
                foreach (DBHandler.Variable v in _chartData.VariableList)
                {
                    DBHandler.Transaction_Data td = t.GetTransactionData(v);

                    if (td != null && td.Data_Value.HasValue)
                    {
                        // t1 is half the tolerance band and mean is its centre. For example,
                        // tolerances +0.1/-0.1 give t1 0.1 and mean LSL + 0.1. Features without a
                        // value are not counted.
                        double t1 = ((v.UpperTolerance ?? 0) - (v.LowerTolerance ?? 0)) / 2;
                        double mean = (v.LSL ?? 0) + t1;
                        double pd = (td.Data_Value ?? 0) - mean;
                        // Outside the band in either direction counts as over tolerance, within
                        // 75% of the half band as in tolerance, and the strip between 75% and 100%
                        // as at tolerance. With t1 0.1, pd 0.05 is in, pd 0.08 is at and pd -0.12
                        // is over. The edges fall on the at side, so pd of exactly 0.1 or 0.075
                        // counts as at tolerance.
                        if (pd < -t1 || pd > t1)
                        {
                            overTolCount++;
                        }
                        else if (pd > -t1 * 0.75 && pd < t1 * 0.75)
                        {
                            inTolCount++;
                        }
                        else
                        {
                            atTolCount++;
                        }
                    }
                }

                // Sections are added in the order in, at, over, which is the order
                // AddPrimitiveChart stacks them in. An empty bucket adds no section, so a column
                // can end up with none.
                if (inTolCount != 0)
                {
                    columnData.SectionList.Add(new SPCColumnSection(inTolCount, Color.FromRgb(0x00, 0x85, 0x00), null));
                }

                if (atTolCount != 0)
                {
                    columnData.SectionList.Add(new SPCColumnSection(atTolCount, Color.FromRgb(0xfd, 0xa5, 0x00), null));
                }

                if (overTolCount != 0)
                {
                    columnData.SectionList.Add(new SPCColumnSection(overTolCount, Color.FromRgb(0xde, 0x00, 0x00), null));
                }

                this._columnList.Add(columnData);
            }
            // Reports success every time, even when there are no transactions and the list stays
            // empty.
            return true;
        }

        protected override void AddChart()
        {
            AddPrimitiveChart();
        }
        #endregion

        #region Primitive Chart
        void AddPrimitiveChart()
        {
            _coordinateInfoObj.Clear();
            // The value scale runs from zero to the variable count, so a transaction with a value
            // for every variable fills the full height.
            double maxData = _chartData.VariableList.Count;
            double minData = 0.0;

            ChartPrimitive primitiveColumn = new ChartPrimitive();
            primitiveColumn.ShowInLegend = false;
            double x, y;

            double y0 = SPCChartsHandler.ValueToPixel(0, _szGeneral.Height, minData, maxData);

            // column.Sections contains many places per column, so use a loop over i to create each column.
            for (int i = 0; i < _columnList.Count; i++)
            {
                //Get the Count(The number of variables) of the transaction records per column
                double count = 0;
                // The sum of the section counts is the denominator for the percentage text; for
                // sections 6, 3 and 1 it is 10.
                for (int k = 0; k < _columnList[i].SectionList.Count; k++)
                {
                    count += _columnList[i].SectionList[k].Value;
                }
                ChartColumn column = new ChartColumn();
                column.IsEnableDoubleClick = true;
                column.Width = SPCChartsHandler.GetColumnWidth(_szGeneral.Width, _columnList.Count);
                primitiveColumn.AddNode(column);

                x = SPCChartsHandler.IndexToPixel_Column(i, _szGeneral.Width, _columnList.Count);
                double y_Last = y0;
                double value_Last = 0;

                // Sections stack by accumulating their values: with 6, 3 and 1 the tops sit at 6,
                // 9 and 10, and each segment's height is the pixel distance from the previous top.
                // Positions use the value rounded to the configured decimals, while the text uses
                // the unrounded value.
                for (int j = 0; j < _columnList[i].SectionList.Count; j++)
                {
                    double value = System.Math.Round(_columnList[i].SectionList[j].Value, SystemOptions.Current.SystemGeneralParams.RegDecimals.Value);
                    value_Last += value;
                    y = SPCChartsHandler.ValueToPixel(value_Last, _szGeneral.Height, minData, maxData);
                    double fPercent = _columnList[i].SectionList[j].Value / count;

                    ColumnInfo info = new ColumnInfo();

                    // With percentages switched on, 6 of 10 shows as 60.0%; otherwise the raw
                    // count is shown.
                    if (_chartData.Parameters.QualifiedRateChartParams.RegDisplayPercentageOnColumn.Value)
                    {
                        info.TextOnColumn = string.Format("{0:0.0%}", fPercent); // display format is like "60.7%".
                    }
                    else
                    {
                        info.TextOnColumn = _columnList[i].SectionList[j].Value.ToString();
                    }

                    info.SetData(new Point(x, y), y - y_Last, _columnList[i].SectionList[j].Color, double.NaN, value, info.TextOnColumn);
                    column.AddData(info);

                    y_Last = y;
                }

                // The X label is added even when the column has no sections, so every transaction
                // still gets its label.
                SPCLabel label = new SPCLabel(_columnList[i].Label, x);

                _coordinateInfoObj.XAxisLabelList.Add(label);
            }

            _primitiveList.Add(primitiveColumn);

            // Axis Ticking
            for (int i = 0; i <= 10; i++)
            {
                // Eleven left-axis labels run from 0% to 100% in 10% steps and are placed by
                // index, not by the value scale.
                SPCLabel textBlockLabel = new SPCLabel();
                textBlockLabel.Text = string.Format("{0:0%}", i * 0.1);
                textBlockLabel.Position = SPCChartsHandler.IndexToPixel(i, _szGeneral.Height, 11);
                _coordinateInfoObj.YAxisLabelList_Left.Add(textBlockLabel);
            }

            _coordinateInfoObj.XAxisLabelAngle = _chartData.Parameters.LabelAngleParams.XLabelAngel_ColumnChart;
            _coordinateInfoObj.YAxisLabelAngle = _chartData.Parameters.LabelAngleParams.YLabelAngel_ColumnChart;
        }
        #endregion
    }
}
