/*
 * Builds a column chart for the first transaction in the chart data. Column 0 stacks counts of
 * variables within 75% of tolerance, in the rest of the band, and out of tolerance; an empty
 * column follows; then one red column per tolerance group holds the out-of-tolerance values,
 * grouped by distance to the nearer tolerance value. GetParameters fills _columnList and reloads
 * the static OutValues boundaries from the chart parameters, and AddChart scales all columns
 * against the variable count. OutValues is static, so every instance shares and overwrites the
 * same boundary list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCQualifiedRateIndividualChartHandler : SPCChartsHandler
    {
        private List<SPCGeneralColumnData> _columnList = new List<SPCGeneralColumnData>();

        /// <summary>
        /// Group boundaries, replaced from the chart parameters and sorted by SetTolGroupValues on
        /// each GetParameters call; the initial values apply only until then.
        /// </summary>
        public static List<double> OutValues = new List<double> { 0.2, 0.5, 1.0, 1.5, 2.0 };

        public SPCQualifiedRateIndividualChartHandler(CoordinateInfo coorInfo)
            : base(coorInfo)
        { }

        protected override bool GetParameters()
        {
            _columnList.Clear();
            // Only TransactionList[0] is counted; a missing chart data object or an empty list
            // means nothing to draw.
            if (this._chartData == null || this._chartData.TransactionList.Count == 0)
            {
                return false;
            }
            SetTolGroupValues();

            // One group per boundary plus one for distances past the last boundary; with the five
            // initial boundaries there are six groups.
            int columnCount = OutValues.Count + 1;
            List<Transaction_Data>[] tolGroup = new List<Transaction_Data>[columnCount];
            for (int i = 0; i < columnCount; i++)
            {
                tolGroup[i] = new List<Transaction_Data>();
            }

            Transaction tranIndex = this._chartData.TransactionList[0];

            SPCGeneralColumnData firstColumn = new SPCGeneralColumnData();
            // The first column's label is the transaction display name when the x display setting
            // is DATETIME, otherwise the trace value named by that setting; if no such trace value
            // exists the label stays unset.
            if (this._chartData.Parameters.QualifiedRateChartParams.RegXCoordDisplay.Value == "DATETIME")
            {
                firstColumn.Label = tranIndex.DisplayName;
            }
            else
            {
                Trace_Value tv = tranIndex.GetTraceValue(this._chartData.Parameters.QualifiedRateChartParams.RegXCoordDisplay.Value);
                if (tv != null)
                {
                    firstColumn.Label = tv.Trace_Value1;
                }
            }
            firstColumn.Angle = -90;

            double nOut = 0, nWithin75 = 0, nOther = 0;

            foreach (Variable var in this._chartData.VariableList)
            {
                Transaction_Data tran_data = tranIndex.GetTransactionData(var);
                if (tran_data != null && tran_data.Data_Value.HasValue)
                {
                    // determine out by using the LSL/USL
                    double hTolerance = ((var.UpperTolerance ?? 0.0) - (var.LowerTolerance ?? 0.0)) / 2;
                    double nominal = (var.LSL ?? 0.0) + hTolerance; // should already made sure that LSL < USL.
                    double nDis = (tran_data.Data_Value ?? 0.0) - nominal;
                    if (nDis < -hTolerance || nDis > hTolerance)
                    {
                        nOut++;

                        // unqualified quantity
                        double nomDis = Math.Abs((tran_data.Data_Value ?? 0.0) - (var.UpperTolerance ?? 0.0));
                        double lowDis = Math.Abs((tran_data.Data_Value ?? 0.0) - (var.LowerTolerance ?? 0.0));
                        // nDis is reused as the distance from the value to the nearer of the raw
                        // UpperTolerance and LowerTolerance values.
                        nDis = Math.Min(nomDis, lowDis);
                        // Example with boundaries 0.2, 0.5, 1.0, 1.5, 2.0: a distance of 0.1 goes
                        // to group 0, 0.7 matches (0.5, 1.0] at i = 2, 1.8 matches (1.5, 2.0] at i
                        // = 4, and 2.4 goes to the last group, 5.
                        if (nDis < OutValues[0])
                        {
                            tolGroup[0].Add(tran_data);
                            continue;
                        }
                        else if (nDis > OutValues[OutValues.Count - 1])
                        {
                            tolGroup[tolGroup.Length - 1].Add(tran_data);
                            continue;
                        }
                        for (int i = 1; i < OutValues.Count; i++)
                        {
                            if (nDis > OutValues[i - 1] && nDis <= OutValues[i])
                            {
                                tolGroup[i].Add(tran_data);
                                break;
                            }
                        }
                        // Out-of-tolerance values skip the 75% check below, so they add only to
                        // nOut and one group.
                        continue;
                    }

                    // A distance of exactly 75% of the half band fails this strict test and counts
                    // as other.
                    if ((nDis > -hTolerance * 0.75 && nDis < hTolerance * 0.75))
                    {     // within 75% tolerance
                        nWithin75++;
                        continue;
                    }

                    nOther++;
                }
            }

            // Sections are added for non-zero counts only, stacked green, orange, red.
            if (nWithin75 != 0)
            {
                firstColumn.SectionList.Add(new SPCColumnSection(nWithin75, Color.FromRgb(0, 133, 0)));
            }

            if (nOther != 0)
            {
                firstColumn.SectionList.Add(new SPCColumnSection(nOther, Color.FromRgb(253, 165, 0)));
            }

            if (nOut != 0)
            {
                firstColumn.SectionList.Add(new SPCColumnSection(nOut, Color.FromRgb(222, 0, 0)));
            }
            _columnList.Add(firstColumn);

            // The second column has no label and no sections, so it takes a column slot with
            // nothing drawn between the summary column and the groups.
            SPCGeneralColumnData secondColumn = new SPCGeneralColumnData();
            _columnList.Add(secondColumn);

            string groupName;
            SPCGeneralColumnData sectionColumn;

            // Group 0 is labelled "<=" plus the first boundary, each later group " > " plus the
            // previous boundary, so the last group reads " > " plus the largest boundary. Empty
            // groups still get a labelled column with no section.
            for (int i = 0; i < tolGroup.Length; i++)
            {
                groupName = null;
                if (i == 0)
                {
                    groupName = "<=" + DPApplication.GetValueString(OutValues[0]);
                }
                else
                {
                    groupName = " > " + DPApplication.GetValueString(OutValues[i - 1]);
                }

                sectionColumn = new SPCGeneralColumnData();
                sectionColumn.Label = groupName;

                if (tolGroup[i].Count > 0)
                {
                    sectionColumn.SectionList.Add(new SPCColumnSection(tolGroup[i].Count, Color.FromRgb(222, 0, 0)));
                }

                _columnList.Add(sectionColumn);
            }

            return true;
        }

        /// <summary>
        /// Replaces the shared OutValues with the configured RegTolGroup list and sorts it
        /// ascending; the range checks in GetParameters depend on that order.
        /// </summary>
        private void SetTolGroupValues()
        {
            OutValues.Clear();
            OutValues.AddRange(this._chartData.Parameters.QualifiedRateChartParams.RegTolGroup.ValueList);
            OutValues.Sort();
            ExceptionHandler.ShowErrorMessageBox();
        }

        protected override void AddChart()
        {
            this._coordinateInfoObj.Clear();

            // The y-range runs from 0 to the number of variables, the most any column can hold,
            // since each variable adds at most once to one section or one group.
            double ymax = _chartData.VariableList.Count;
            double ymin = 0;

            ChartPrimitive general = new ChartPrimitive();
            general.ShowInLegend = false;

            double xPos, yPos;
            double prevYPos = ValueToPixel(0, _szGeneral.Height, ymin, ymax);
            for (int column = 0; column < _columnList.Count; column++)
            {
                double columnSum = 0;
                for (int section = 0; section < _columnList[column].SectionList.Count; section++)
                {
                    columnSum += _columnList[column].SectionList[section].Value;
                }

                ChartColumn chartColumn = new ChartColumn();
                // Column 0 is not double-clickable while the others are, and each section carries
                // its column index; when DPApplication.IsNotZero rejects the rounded value, NaN is
                // passed in its place.
                chartColumn.IsEnableDoubleClick = column == 0 ? false : true;
                chartColumn.Width = SPCChartsHandler.GetColumnWidth(_szGeneral.Width, _columnList.Count);
                general.AddNode(chartColumn);

                xPos = SPCChartsHandler.IndexToPixel_Column(column, _szGeneral.Width, _columnList.Count);
                // Sections stack from the zero baseline pixel; each spans from the previous top
                // pixel to the pixel of its new running total.
                double tempPrevYValue = prevYPos;
                double tempYValue = 0;
                for (int section = 0; section < _columnList[column].SectionList.Count; section++)
                {
                    double rounded = Math.Round(_columnList[column].SectionList[section].Value, SystemOptions.Current.SystemGeneralParams.RegDecimals.Value);
                    tempYValue += rounded;
                    yPos = SPCChartsHandler.ValueToPixel(tempYValue, _szGeneral.Height, ymin, ymax);
                    ColumnInfo columnInfo = new ColumnInfo
                    {
                        TextOnColumn = _columnList[column].SectionList[section].Value.ToString()
                    };
                    columnInfo.SetData(new Point(xPos, yPos), yPos - tempPrevYValue, _columnList[column].SectionList[section].Color,
                        column, DPApplication.IsNotZero(rounded) ? rounded : double.NaN, columnInfo.TextOnColumn);
                    chartColumn.AddData(columnInfo);
                    tempPrevYValue = yPos;
                }

                SPCLabel label = new SPCLabel(_columnList[column].Label, xPos);
                // The -90 angle set on the first column in GetParameters carries over to its
                // x-axis label.
                label.Angle = _columnList[column].Angle;
                _coordinateInfoObj.XAxisLabelList.Add(label);
            }

            _primitiveList.Add(general);
        }
    }
}
