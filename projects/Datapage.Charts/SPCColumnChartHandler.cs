/*
 * Draws a stacked column chart with optional horizontal reference lines. Callers can fill the
 * column and line lists through the public properties, or a subclass supplies them in
 * FillDataSource. GetParameters then derives the shared value range in _yMin and _yMax, which
 * AddColumns, AddExtraLine and the Y-axis labels all map through ValueToPixel. SetParameter runs
 * after the range is known and before drawing, so subclasses can adjust the parameters that
 * AddChart reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCColumnChartHandler : SPCChartsHandler
    {
        #region member variables

        /// <summary>
        /// Value range of the plot, set by ComputeMinMaxValue and used for every vertical pixel
        /// mapping.
        /// </summary>
        protected double _yMax;
        protected double _yMin;
        /// <summary>
        /// Each entry is one column, and its sections are stacked bottom to top in list order.
        /// </summary>
        protected List<SPCGeneralColumnData> _columnDatas = new List<SPCGeneralColumnData>();
        protected List<DPLine> _lines = new List<DPLine>();

        #endregion

        public SPCColumnChartHandler(CoordinateInfo coorInfo)
            : base(coorInfo)
        {
        }

        protected override bool GetParameters()
        {
            // FillDataSource is consulted only when both lists are empty, so data placed through
            // ColumnDatas or Lines takes precedence. The lists are not cleared here, so once
            // filled they are reused on later calls.
            if (_columnDatas.Count == 0 && _lines.Count == 0 && !FillDataSource())
            {
                return false;
            }

            ComputeMinMaxValue();
            SetParameter(Parameter);

            return true;
        }

        protected override void AddChart()
        {
            // Clearing first keeps axis labels from earlier renders from accumulating.
            _coordinateInfoObj.Clear();

            _coordinateInfoObj.XAxisLabelAngle = Parameter.RegIsXLabelsShowVertical.Value ? -90 : 0;

            AddColumns();

            foreach (DPLine line in _lines)
            {
                AddExtraLine(line);
            }
        }

        #region private methods

        private void AddColumns()
        {
            if (_columnDatas.Count == 0)
            {
                return;
            }

            ChartPrimitive primitive = new ChartPrimitive();
            primitive.ShowInLegend = false;

            double tWidthX, tHeigthY;

            // Pixel position of value zero, the base from which the first section of every column
            // rises.
            double tHeigthY_virtual = ValueToPixel(0, _szGeneral.Height, _yMin, _yMax);

            for (int i = 0; i < _columnDatas.Count; i++)
            {
                tWidthX = IndexToPixel_Column(i, _szGeneral.Width, _columnDatas.Count);
                double y = 0;
                // Each column restarts its stack at the zero baseline.
                double tHeigthY_origin = tHeigthY_virtual;

                ChartColumn column = new ChartColumn();
                column.Width = GetColumnWidth(_szGeneral.Width, _columnDatas.Count);
                column.IsApply3DEffect = false;
                for (int j = 0; j < _columnDatas[i].SectionList.Count; j++)
                {
                    SPCColumnSection model = _columnDatas[i].SectionList[j];
                    // Rounded the same way as in ComputeMinMaxValue, so the stacked tops match the
                    // computed range.
                    double value = Math.Round(model.Value, SystemOptions.Current.SystemGeneralParams.RegDecimals.Value);
                    y += value;

                    // The section's height is the pixel distance between its top and the previous
                    // top. For example, sections 3 and 2 give tops at 3 and 5, so the second
                    // section spans 3 to 5.
                    tHeigthY = ValueToPixel(y, _szGeneral.Height, _yMin, _yMax);
                    ColumnInfo data = new ColumnInfo();
                    data.SetData(new Point(tWidthX, tHeigthY), tHeigthY - tHeigthY_origin, model.Color, i, value,
                        DPApplication.GetValueString(value));
                    if (Parameter.RegIsShowTextOnColumn.Value)
                    {
                        if (!string.IsNullOrEmpty(model.Label))
                        {
                            // The text becomes the label and ", " followed by the tip text that
                            // SetData produced; without a label only the tip text shows.
                            data.TextOnColumn = model.Label + ", ";
                        }
                        data.TextOnColumn += data.TipOnLock;
                    }
                    column.AddData(data);

                    tHeigthY_origin = tHeigthY;
                }
                primitive.AddNode(column);

                SPCLabel xLabel = new SPCLabel(_columnDatas[i].Label, tWidthX);
                _coordinateInfoObj.XAxisLabelList.Add(xLabel);
            }
            _primitiveList.Add(primitive);

            // Y-axis value labels are added only when there are columns; a lines-only chart gets
            // just the lines' own axis labels.
            CreateYAxisCoordinates(Parameter, _yMin, _yMax);
        }

        private void AddExtraLine(DPLine lineInfo)
        {
            ChartPrimitive primitive = new ChartPrimitive();
            primitive.Thickness = lineInfo.Thickness;
            primitive.HitTest = false;
            primitive.ShowInLegend = !string.IsNullOrEmpty(lineInfo.TipOnLegend);
            primitive.Label = lineInfo.TipOnLegend;
            primitive.Color = lineInfo.Color;
            primitive.Dashed = lineInfo.IsDashed;

            // Horizontal line spanning the full plot width at the line's value.
            double tHeigthY = ValueToPixel(lineInfo.Value, _szGeneral.Height, _yMin, _yMax);
            primitive.AddNode(new ChartPoint(new Point(0, tHeigthY), ChartPoint.MarkerTypes.NONE, Colors.Transparent, double.NaN, double.NaN, null, null, null));
            primitive.AddNode(new ChartPoint(new Point(_szGeneral.Width, tHeigthY), ChartPoint.MarkerTypes.NONE, Colors.Transparent, double.NaN, double.NaN, null, null, null));
            _primitiveList.Add(primitive);

            // A non-null AxisLabel also marks the line's height on the left axis.
            if (lineInfo.AxisLabel != null)
            {
                SPCLabel yLabel = new SPCLabel();
                yLabel.Text = lineInfo.AxisLabel;
                yLabel.Position = tHeigthY;
                _coordinateInfoObj.YAxisLabelList_Left.Add(yLabel);
            }
        }

        #endregion

        protected virtual bool FillDataSource()
        {
            return true;
        }

        protected virtual void ComputeMinMaxValue()
        {
            // With no columns and no lines the range stays 0 to 0.
            _yMax = _yMin = 0;

            // get sum of each column
            for (int i = 0; i < _columnDatas.Count; i++)
            {
                double value = 0;
                for (int j = 0; j < _columnDatas[i].SectionList.Count; j++)
                {
                    value += Math.Round(_columnDatas[i].SectionList[j].Value, SystemOptions.Current.SystemGeneralParams.RegDecimals.Value);
                }

                // Range over the stacked totals: sums of 5, 12 and -3 give a min of -3 and a max
                // of 12.
                if (i == 0)
                {
                    _yMax = _yMin = value;
                }
                else
                {
                    _yMax = Math.Max(_yMax, value);
                    _yMin = Math.Min(_yMin, value);
                }
            }
            // Reference lines widen the range so they stay inside the plot.
            if (_lines.Count != 0)
            {
                _yMax = Math.Max(_yMax, _lines.Max(p => p.Value));
                _yMin = Math.Min(_yMin, _lines.Min(p => p.Value));
            }
            // With columns present, zero is always inside the range so bars grow from a baseline;
            // sums of 4 and 9 give 0 to 9. A lines-only chart keeps just the lines' span.
            if (_columnDatas.Count != 0)
            {
                _yMin = Math.Min(_yMin, 0);
                _yMax = Math.Max(_yMax, 0);
            }
        }

        protected virtual void SetParameter(SPCColumnChartParameters parameter)
        {
        }

        protected virtual void CreateYAxisCoordinates(SPCColumnChartParameters parameter, double yMin, double yMax)
        {
            // Eleven labels run from 0 to yMax in tenth steps, so yMax 50 gives 0, 5, ..., 50,
            // formatted with the configured decimal count. The same label object goes into both
            // the left and right axis lists.
            double step = yMax / 10;
            double tTextIndex = 0;
            for (int i = 0; i <= 10; i++)
            {
                SPCLabel yLabel = new SPCLabel();
                yLabel.Text = tTextIndex.ToString("f" + SystemOptions.Current.SystemGeneralParams.RegDecimals.Value.ToString());
                yLabel.Position = ValueToPixel(tTextIndex, _szGeneral.Height, yMin, yMax);
                _coordinateInfoObj.YAxisLabelList_Left.Add(yLabel);
                _coordinateInfoObj.YAxisLabelList_Right.Add(yLabel);

                tTextIndex += step;
            }
        }

        #region properties

        /// <summary>
        /// Read from the chart data on every access, so changes made in SetParameter are seen by
        /// AddChart.
        /// </summary>
        protected SPCColumnChartParameters Parameter
        {
            get
            {
                return _chartData.Parameters.ColumnChartParams;
            }
        }

        /// <summary>
        /// Returns the live list, so items added by callers feed directly into the next
        /// GetParameters.
        /// </summary>
        public List<SPCGeneralColumnData> ColumnDatas
        {
            get { return _columnDatas; }
        }

        public List<DPLine> Lines
        {
            get { return _lines; }
        }

        #endregion
    }
}
