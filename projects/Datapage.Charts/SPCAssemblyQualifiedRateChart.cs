/*
 * Builds a stacked column chart that counts, for the last transaction, how many measured variables
 * fall within 75% of their half tolerance band, inside the band but outside that inner zone, or
 * outside the band. GetParameters fills _columnList with a combined column labelled with the part
 * name at index 0, followed by one column per configured variable set. Each column is built by
 * CreateColumn from the three counts of GetStatusCount. GetParameters also sets _yMax from the
 * combined column, and AddChart reads _columnList and _yMax as GetParameters left them to scale
 * and stack every column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using System.Windows.Media;
using System.Windows;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCAssemblyQualifiedRateChart : SPCChartsHandler
    {
        /// <summary>
        /// Columns in drawing order, cleared and rebuilt on each GetParameters call; once
        /// GetParameters succeeds, index 0 is always the combined column.
        /// </summary>
        private List<SPCGeneralColumnData> _columnList = new List<SPCGeneralColumnData>();

        /// <summary>
        /// _yMin stays 0, so every column starts at the axis baseline; _yMax is the top of the
        /// value range.
        /// </summary>
        private int _yMin = 0;
        private int _yMax = 0;

        public SPCAssemblyQualifiedRateChart(CoordinateInfo coorInfo)
            : base(coorInfo)
        {
            _coordinateInfoObj.IsMovingXCoordinatesAround = true;
        }

        protected override bool GetParameters()
        {
            _columnList.Clear();
            // Counts come from the last transaction only, so without one there is nothing to draw
            // and the method reports failure.
            if (this._chartData.LastTransaction == null)
            {
                return false;
            }

            SPCAssemblyQualifiedRateChartParameters para = this._chartData.Parameters.AssemblyQualifiedRateChartParams;

            if (string.IsNullOrEmpty(para.RegVariableSetListIDString.Value))//empty means all
            {
                _columnList.Add(CreateColumn(DataPageDataContext.Current.SelectedPart.Variables, DataPageDataContext.Current.SelectedPart.Part_Name));
            }
            else
            {
                // The parameter is a comma-separated list of variable set names; sets of the
                // selected part whose name is in it each get their own column, in the part's set
                // order.
                List<string> varSetNameList = DPApplication.ConvertStringToList(para.RegVariableSetListIDString.Value, ",");
                List<VariableSet> vsList = DataPageDataContext.Current.SelectedPart.VariableSets.Where(p => varSetNameList.Contains(p.VariableSet_Name)).ToList();
                foreach (VariableSet vs in vsList)
                {
                    _columnList.Add(CreateColumn(vs.DimensionFeatureVariables, vs.VariableSet_Name));
                }

                // The combined column pools the dimension feature variables of every matched set,
                // so a variable in two sets is counted twice there; if no name matched, it falls
                // back to all part variables, as with an empty list.
                if (vsList.Count != 0)
                {
                    List<Variable> allVars = new List<Variable>();
                    vsList.ForEach((p) =>
                    {
                        allVars.AddRange(p.DimensionFeatureVariables);
                    });
                    _columnList.Insert(0, CreateColumn(allVars, DataPageDataContext.Current.SelectedPart.Part_Name));
                }
                else
                {
                    _columnList.Insert(0, CreateColumn(DataPageDataContext.Current.SelectedPart.Variables, DataPageDataContext.Current.SelectedPart.Part_Name));
                }
            }

            // The combined column counts every variable that any set column counts, so its total
            // is at least that of each other column and serves as the shared top of the y-axis.
            _yMax = (int)_columnList[0].SumOfSectionValue;

            return true;
        }

        /// <summary>
        /// Sections are added only for non-zero counts, in the fixed stacking order inner zone
        /// (green), rest of band (orange), out of tolerance (red); a column with no measured
        /// variables has no sections.
        /// </summary>
        private SPCGeneralColumnData CreateColumn(IEnumerable<Variable> variables, string label)
        {
            int nOut = 0, nWithin75 = 0, nOther = 0;

            this.GetStatusCount(variables, out nOut, out nWithin75, out nOther);

            SPCGeneralColumnData columnData = new SPCGeneralColumnData();
            columnData.Label = label;
            if (nWithin75 != 0)
            {
                columnData.SectionList.Add(new SPCColumnSection(nWithin75, Color.FromRgb(0, 133, 0)));
            }

            if (nOther != 0)
            {
                columnData.SectionList.Add(new SPCColumnSection(nOther, Color.FromRgb(253, 165, 0)));
            }
            if (nOut != 0)
            {
                columnData.SectionList.Add(new SPCColumnSection(nOut, Color.FromRgb(222, 0, 0)));
            }
            return columnData;
        }

        /// <summary>
        /// Variables with no transaction data or a null value are left out of all three counts. The
        /// band is centred at LSL plus half of UpperTolerance minus LowerTolerance. Example:
        /// UpperTolerance 0.1, LowerTolerance -0.1 and LSL 9.9 give a half band of 0.1 and a centre
        /// of 10.0; 10.05 (distance 0.05, under 0.075) counts as within 75%, 10.08 as other, 10.12
        /// as out. A distance of exactly the half band is not out.
        /// </summary>
        private void GetStatusCount(IEnumerable<Variable> variables, out int nOut, out int nWithin75, out int nOther)
        {
            nOut = 0; nWithin75 = 0; nOther = 0;
            foreach (Variable var in variables)
            {
                Transaction_Data tran_data = this._chartData.LastTransaction.GetTransactionData(var);
                if (tran_data != null && tran_data.Data_Value.HasValue)
                {
                    // determine out by using the LSL/USL
                    double hTolerance = ((var.UpperTolerance ?? 0.0) - (var.LowerTolerance ?? 0.0)) / 2;
                    double nominal = (var.LSL ?? 0.0) + hTolerance; // should already made sure that LSL < USL.
                    double nDis = (tran_data.Data_Value ?? 0.0) - nominal;
                    if (nDis < -hTolerance || nDis > hTolerance)
                    {
                        nOut++;
                        continue;
                    }

                    if ((nDis > -hTolerance * 0.75 && nDis < hTolerance * 0.75))
                    {     // within 75% tolerance
                        nWithin75++;
                        continue;
                    }

                    nOther++;
                }
            }
        }

        protected override void AddChart()
        {
            this._coordinateInfoObj.Clear();

            ChartPrimitive general = new ChartPrimitive();
            general.ShowInLegend = false;

            double xPos, yPos;
            // Pixel of value 0, the baseline each column's first section starts from.
            double prevYPos = ValueToPixel(0, _szGeneral.Height, this._yMin, this._yMax);
            for (int column = 0; column < _columnList.Count; column++)
            {
                double columnSum = 0;
                for (int section = 0; section < _columnList[column].SectionList.Count; section++)
                {
                    columnSum += _columnList[column].SectionList[section].Value;
                }

                ChartColumn chartColumn = new ChartColumn();
                chartColumn.Width = SPCChartsHandler.GetColumnWidth(_szGeneral.Width, _columnList.Count);
                general.AddNode(chartColumn);

                xPos = SPCChartsHandler.IndexToPixel_Column(column, _szGeneral.Width, _columnList.Count);
                double tempPrevYValue = prevYPos;
                double tempYValue = 0;
                // Sections stack: tempYValue is the running total of rounded section values, so
                // each section spans from the previous top pixel to the new one. Rounding uses the
                // system decimal setting, while the text on the column keeps the unrounded value.
                for (int section = 0; section < _columnList[column].SectionList.Count; section++)
                {
                    double rounded = Math.Round(_columnList[column].SectionList[section].Value, SystemOptions.Current.SystemGeneralParams.RegDecimals.Value);
                    tempYValue += rounded;
                    yPos = SPCChartsHandler.ValueToPixel(tempYValue, _szGeneral.Height, _yMin, _yMax);
                    ColumnInfo columnInfo = new ColumnInfo 
                    {
                        TextOnColumn = _columnList[column].SectionList[section].Value.ToString()
                    };
                    columnInfo.SetData(new Point(xPos, yPos), yPos - tempPrevYValue, _columnList[column].SectionList[section].Color,
                        double.NaN, rounded, columnInfo.TextOnColumn);
                    chartColumn.AddData(columnInfo);
                    tempPrevYValue = yPos;
                }

                // Each column gets an x-axis label at its own column position.
                SPCLabel label = new SPCLabel(_columnList[column].Label, xPos);
                _coordinateInfoObj.XAxisLabelList.Add(label);
            }

            _primitiveList.Add(general);
        }
    }
}
