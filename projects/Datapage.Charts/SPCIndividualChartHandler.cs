/*
 * Draws an individual-value control chart as two halves and computes a statistics report from the
 * same chart data. GetParameters builds an SPCIndividualChartMath and must run before PreAddChart
 * and AddChart, because both read the _math instance it creates. PreAddChart turns that result
 * into the value ranges that every later ValueToPixel call uses. AddChart then fills _upperList
 * with the data line plus horizontal reference lines, and fills _lowerList with the range points
 * and their limits. SPCRunChartParameters registers five named registry values with defaults.
 * SPCStatisticsReportMath writes specification, capability, control-limit, shape and gauge figures
 * into one key/value Result.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCIndividualChartHandler : SPCChartsHandler
	{
        #region Variables


        /// <summary>
        /// Statistics for the current chart. The field is null until GetParameters assigns it, so
        /// the drawing overrides depend on GetParameters having run first.
        /// </summary>
        SPCIndividualChartMath _math = null;
        #endregion

        #region Private Variables

        /// <summary>
        /// Value range mapped onto the upper half's height. PreAddChart sets it, and both the data
        /// points and the horizontal lines of that half read it.
        /// </summary>
        private double _upperMax = 0;
        private double _upperMin = 0;
        /// <summary>
        /// Value range mapped onto the lower (range) half's height. PreAddChart sets it.
        /// </summary>
        private double _lowerMax = 0;
        private double _lowerMin = 0;

        #endregion

        #region Constructors
        public SPCIndividualChartHandler(CoordinateInfo info)
            : base(info)
        {
        }
        #endregion

        #region Override Methords
        /// <summary>
        /// Clears the summary before computing, so a failed Compute leaves _summaryText null and
        /// returns false. On success the summary becomes "CP=" and "CPK=" with formatted values,
        /// separated by four spaces.
        /// </summary>
        protected override bool GetParameters()
        {
            _summaryText = null;
            _math= new SPCIndividualChartMath(_chartData);
            bool valid = _math.Compute();
            if (!valid)
                return valid;

            _summaryText = "CP=" + DPApplication.GetValueString(_math.Cp) + "    ";
            _summaryText += "CPK=" + DPApplication.GetValueString(_math.Cpk);

            return valid;
        }
        /// <summary>
        /// Starts from the data extremes that _math reports and widens them so the control limits
        /// always fall inside the plotted range. For example, a data minimum of 9.5 with XLcl 9
        /// gives _upperMin 9. Spec limits widen only the upper range, and only when tolerance
        /// display is on. The lower range is never widened by spec limits.
        /// </summary>
        protected override void PreAddChart()
        {
            _upperMin = _math.UpperMin;
            _upperMax = _math.UpperMax;
            _lowerMax = _math.LowerMax;
            _lowerMin = _math.LowerMin;
            _upperMin = Math.Min(_upperMin, _math.XLcl);
            _upperMax = Math.Max(_upperMax, _math.XUcl);
            _lowerMin = Math.Min(_lowerMin, _math.RLcl);
            _lowerMax = Math.Max(_lowerMax, _math.RUcl);
            if (_chartData.Parameters.ControlChartParams.RegDisplayTolerance.Value)
            {
                _upperMin = Math.Min(_upperMin, _math.ChartData.LSL);
                _upperMax = Math.Max(_upperMax, _math.ChartData.USL);
            }
        }

        /// <summary>
        /// The coordinate info is cleared before either half is drawn, because AddLine appends
        /// Y-axis labels to it. The label angles come from the individual-chart settings.
        /// </summary>
        protected override void AddChart()
        {
            _coordinateInfoObj.Clear();
            AddUpperChart();
            AddLowerChart();
            _coordinateInfoObj.XAxisLabelAngle = _chartData.Parameters.LabelAngleParams.XLabelAngel_IndChart;
            _coordinateInfoObj.YAxisLabelAngle = _chartData.Parameters.LabelAngleParams.YLabelAngel_IndChart;
        }

        #region Private Methods
        private void AddUpperChart()
        {
            AddUpperChartLine();
            AddUpperControlLines();
        }
        /// <summary>
        /// Places one point per entry of ValidMeasuredTDList. X uses the list index and the full
        /// list count, so an entry with a null value leaves an empty slot instead of shifting later
        /// points left.
        /// </summary>
        private void AddUpperChartLine()
        {
            int iSampleCount = _math.ChartData.ValidMeasuredTDList.Count;
            ChartPrimitive line = new ChartPrimitive();
            line.ShowInLegend = false;

            line.Label = "";
            line.Color = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegColor.Value;
            line.Thickness = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegThickness.Value;
            for (int i = 0; i < _math.ChartData.ValidMeasuredTDList.Count; ++i)
            {
                Transaction_Data td = _math.ChartData.ValidMeasuredTDList[i];
                
                
                if (td.Data_Value == null)
                    continue;
                double dVal = td.Data_Value.Value;
                // The index comes from the loop counter, not from a count of drawn points. Skipped
                // entries therefore keep their horizontal position.
                double xPos = IndexToPixel(i, _szUpperHalf.Width, iSampleCount);
                double yPos = ValueToPixel(dVal, _szUpperHalf.Height, _upperMin, _upperMax);
                string sLabel = _chartData.ValidMeasuredTDList[i].Transaction.DisplayName;
                // The marker shape follows the stored test result of the transaction. It is
                // independent of the colour chosen below.
                ChartPoint.MarkerTypes marker = td.IsTestPassed ? ChartPoint.MarkerTypes.CIRCLE : ChartPoint.MarkerTypes.TRIANGLE;
                // Colour precedence: in-control colour inside [XLcl, XUcl], otherwise
                // out-of-control. Then the spec check overrides both. With XLcl 9, XUcl 11, LSL 8
                // and USL 12, a value of 11.5 gets the out-of-control colour and 12.5 gets the
                // out-of-tolerance colour. The spec check runs even when tolerance lines are
                // hidden.
                System.Windows.Media.Color color = dVal >= _math.XLcl && dVal <= _math.XUcl ? ColorGood : ColorOutOfControl;

                color = (dVal < _math.ChartData.LSL || dVal > _math.ChartData.USL) ? ColorOutOfTolerance : color;

                ChartPoint pt = new ChartPoint(new Point(xPos, yPos), marker, color, i, dVal, sLabel, DPApplication.GetValueString(dVal), td);

                line.AddNode(pt);
            }
            _upperList.Add(line);
        }
        /// <summary>
        /// Draws the reference lines of the upper half. Nominal, USL and LSL are drawn only when
        /// tolerance display is on. Mean, XUcl and XLcl are always drawn, with the control limits
        /// dashed. The labels decide what AddLine shows: "NOM", "SL", "Mean" and "CL" get legend
        /// entries, "" gets only an axis label, and null gets neither.
        /// </summary>
        private void AddUpperControlLines()
        {
            if (_chartData.Parameters.ControlChartParams.RegDisplayTolerance.Value)
            {
                AddLine(_math.ChartData.Nominal, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegThickness.Value, false, "NOM", ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegColor.Value, true);
                AddLine(_math.ChartData.USL, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value, false, "SL", ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegColor.Value, true);
                AddLine(_math.ChartData.LSL, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegThickness.Value, false, "", ChartGlobalParameters.Current.LineParams.SpecLimitsInfo.RegColor.Value, true);
            }

            AddLine(_math.XCl, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.MeanLineInfo.RegThickness.Value, false, "Mean", ChartGlobalParameters.Current.LineParams.MeanLineInfo.RegColor.Value, true);
            AddLine(_math.XUcl, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegThickness.Value, true, "CL", ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegColor.Value, true);
            AddLine(_math.XLcl, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegThickness.Value, true, "", ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegColor.Value, true);
            // Zone lines split each side of the centre line into thirds separately, so unequal
            // distances to the upper and lower limit still give even spacing on each side. With
            // XCl 10 and XUcl 13 the step is 1, so lines are drawn at 11 and 12.
            if (_chartData.Parameters.ControlChartParams.RegDisplayZones.Value)
            {
                double dLineValue = (_math.XUcl - _math.XCl) / 3.0;
                double dValue = _math.XCl + dLineValue;
                AddLine(dValue, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, true);
                dValue += dLineValue;
                AddLine(dValue, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, true);

                dLineValue = (_math.XCl - _math.XLcl) / 3.0;
                dValue = _math.XCl - dLineValue;
                AddLine(dValue, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, true);
                dValue -= dLineValue;
                AddLine(dValue, _upperMin, _upperMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, true);
            }
        }
        private void AddLowerChart()
        {
            AddLowerChartLine();
            AddLowerControlLines();
        }
        /// <summary>
        /// Plots one range value per subgroup that _math reports. The horizontal placement depends
        /// on the configured individual chart type.
        /// </summary>
        private void AddLowerChartLine()
        {
            ChartPrimitive line = new ChartPrimitive();
            line.ShowInLegend = false;

            line.Color = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegColor.Value;
            line.Thickness = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegThickness.Value;
            int iSampleCount = _math.Subgroups.Count;
            double pos = 0;
            double total = 0;
            for (int i = 0; i < iSampleCount; ++i)
            {
                double range = _math.Subgroups[i].Range;
                double val_x, val_y;
                // Sets the slot and slot count per chart type. SUBGROUP and XMR use i+1 of
                // count+1, so 4 ranges land at 1..4 of 5. MOVING_RANGE uses i+2 of count+2,
                // shifting points one slot right. INDIVIDUAL uses 2i+1 over the chart data count,
                // so range i sits at slot 1, 3, 5 and so on.
                switch (DBHandler.SPCCalculationParameters.Current.ControlChartsParams.RegIndChartType.Value)
                {
                    case INDChartType.SUBGROUP:
                    case INDChartType.XMR:
                        pos = i + 1;
                        total = iSampleCount + 1;
                        break;
                    case INDChartType.MOVING_RANGE:
                        pos = i + 2;
                        total = iSampleCount + 2;
                        break;
                    case INDChartType.INDIVIDUAL:
                        pos = (double)i * 2 + 1;
                        total = _chartData.Count;
                        break;
                }

                val_x = IndexToPixel(pos, _szLowerHalf.Width, total);
                val_y = ValueToPixel(_math.Subgroups[i].Range, _szLowerHalf.Height, _lowerMin, _lowerMax);

                ChartPoint.MarkerTypes marker =  _math.Subgroups[i].TestResult.IsRangeTestPassed ? ChartPoint.MarkerTypes.CIRCLE : ChartPoint.MarkerTypes.TRIANGLE;
                System.Windows.Media.Color color = ColorGood;
                
                // Ranges are coloured only against the range control limits. No tolerance check
                // applies to this half.
                if (range < _math.RLcl || range > _math.RUcl)
                    color = ColorOutOfControl;

                // The range point carries no display label and no transaction, unlike the upper
                // points.
                line.AddNode(new ChartPoint(new Point(val_x, val_y), marker, color, i, _math.Subgroups[i].Range, null, DPApplication.GetValueString(range), null));
            }
            _lowerList.Add(line);

        }
        /// <summary>
        /// Lower-half lines all use "" or null labels, so none of them appears in the legend. The
        /// centre and limit lines still get axis value labels.
        /// </summary>
        private void AddLowerControlLines()
        {
            AddLine(_math.RCl, _lowerMin, _lowerMax, ChartGlobalParameters.Current.LineParams.MeanLineInfo.RegThickness.Value, false, "", ChartGlobalParameters.Current.LineParams.MeanLineInfo.RegColor.Value, false);
            AddLine(_math.RUcl, _lowerMin, _lowerMax, ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegThickness.Value, true, "", ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegColor.Value, false);
            AddLine(_math.RLcl, _lowerMin, _lowerMax, ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegThickness.Value, true, "", ChartGlobalParameters.Current.LineParams.CtrlLimitsInfo.RegColor.Value, false);
            if (_chartData.Parameters.ControlChartParams.RegDisplayZones.Value)
            {
                double dLineValue = (_math.RUcl - _math.RCl) / 3.0;
                double dValue = _math.RCl + dLineValue;
                AddLine(dValue, _lowerMin, _lowerMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, false);
                dValue += dLineValue;
                AddLine(dValue, _lowerMin, _lowerMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, false);

                dLineValue = (_math.RCl - _math.RLcl) / 3.0;
                dValue = _math.RCl - dLineValue;
                AddLine(dValue, _lowerMin, _lowerMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, false);
                dValue -= dLineValue;
                AddLine(dValue, _lowerMin, _lowerMax, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, true, null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, false);
            }
        }
        /// <summary>
        /// Builds a two-node horizontal line spanning the full width of the chosen half, at the
        /// pixel height of lineValue within [minData, maxData]. The isUpperHalf flag picks both the
        /// size used for mapping and the list that receives the line.
        /// </summary>
        private void AddLine(double lineValue, double minData, double maxData, double thickness, bool dashed, string label, System.Windows.Media.Color color, bool isUpperHalf)
        {
            Size size = new Size();
            if (isUpperHalf)
                size = _szUpperHalf;
            else
                size = _szLowerHalf;
            
            ChartPrimitive line = new ChartPrimitive();
            line.Thickness = thickness;
            line.HitTest = false;
            line.Dashed = dashed;
            // An empty or null label hides the line from the legend.
            line.ShowInLegend = !string.IsNullOrEmpty(label);
            line.Label = label;
            line.Color = color;


            double yPos = ValueToPixel((double)lineValue, size.Height, minData, maxData);

            line.AddNode(new ChartPoint(new Point(0, yPos), ChartPoint.MarkerTypes.NONE, Colors.Transparent));
            line.AddNode(new ChartPoint(new Point(size.Width, yPos), ChartPoint.MarkerTypes.NONE, Colors.Transparent));

            if (isUpperHalf)
                _upperList.Add(line);
            else
                _lowerList.Add(line);

            // Only null skips the axis label. An empty string still adds the formatted line value
            // on the left Y axis at the line's pixel height.
            if (label != null)
            {
                SPCLabel labelY = new SPCLabel();
                labelY.Host = isUpperHalf ? SPCLabel.LabelHost.UpperHalf : SPCLabel.LabelHost.LowerHalf;
                labelY.Text = DPApplication.GetValueString(lineValue);
                labelY.Position = yPos;
                _coordinateInfoObj.YAxisLabelList_Left.Add(labelY);

            }
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Settings group whose values are registered on construction with a key name and a default.
    /// </summary>
    public class SPCRunChartParameters : Net.DalbeTor.SOLLETIX.Datapage.HelperLib.DPRegister
    {

        private Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<bool> _regDisplaySpecLimits;
        private Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<bool> _regDisplayControlLimits;
        private Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<string> _regDisplayLabelWith;
        private Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<int> _regToleranceZoneNumber;
        private Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<int> _regChartNameStyle;

        public Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<bool> RegDisplaySpecLimits
        {
            get { return _regDisplaySpecLimits; }
        }

        public Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<bool> RegDisplayControlLimits
        {
            get { return _regDisplayControlLimits; }
        }

        public Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<string> RegDisplayLabelWith
        {
            get { return _regDisplayLabelWith; }
        }
        
        public Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<int> RegToleranceZoneNumber
        {
            get { return _regToleranceZoneNumber; }
        }

        public Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<int> RegChartNameStyleIndex
        {
            get { return _regChartNameStyle; }
        }

        /// <summary>
        /// Both constructors call Initialize, so every instance has all five values in Values.
        /// </summary>
        public SPCRunChartParameters() : base() { Initialize(); }

        public SPCRunChartParameters(Net.DalbeTor.SOLLETIX.Datapage.HelperLib.DPRegister owner, string key) : base(owner, key) { Initialize(); }

        private void Initialize()
        {
            Values.Add(_regDisplaySpecLimits = new Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<bool>(this, "DisplaySpecLimits", true));
            Values.Add(_regDisplayControlLimits = new Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<bool>(this, "DisplayControlLimits", true));
            // The default depends on the application type: null for DatapageMobileSPC, otherwise
            // "TRANSACTION".
            Values.Add(_regDisplayLabelWith = new Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<string>(this, "DisplayLabelWith",(DPApplication.ApplicationType == DPApplicationType.DatapageMobileSPC ? null : "TRANSACTION")));
            Values.Add(_regToleranceZoneNumber = new Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<int>(this, "ToleranceZoneNumber", 1));
            Values.Add(_regChartNameStyle = new Net.DalbeTor.SOLLETIX.Datapage.HelperLib.RegistryValue<int>(this, "ChartNameStyleIndex", 0));
        }
    }



    /// <summary>
    /// Assembles a report of named values in Result, computing several statistics objects over the
    /// same chart data.
    /// </summary>
    public class SPCStatisticsReportMath : SPCMathBase
    {
        private DPKeyValues _result;

        public SPCStatisticsReportMath(SPCChartData data) : base(data) { }

        public override bool Compute()
        {
            // Returns false before any value is written when the chart data is invalid.
            if (!_chartData.IsValid) return false;
            
            Result.SetValue("Nominal", _chartData.Nominal);
            Result.SetValue("LSL", _chartData.LSL);
            Result.SetValue("USL", _chartData.USL);
            Result.SetValue("Upper Tol", _chartData.UpperTolerance);
            Result.SetValue("Lower Tol", _chartData.LowerTolerance);

            ChartHelper.CaculateSpecifications(_chartData, Result);

            Result.SetValue("In Control", false);

            // Compute for Individual chart
            SPCIndividualChartMath indMath = new SPCIndividualChartMath(_chartData);
            indMath.Compute();
            
            SPCSubgroupChartMath xbarMath;

            // A subgroup size above 1 takes capability and limits from the subgroup math.
            // Otherwise they come from the individual math.
            if (DBHandler.SPCCalculationParameters.Current.SubgroupParams.RegSubgroupSize.Value > 1)
            {
                xbarMath = new SPCSubgroupChartMath(_chartData);
                xbarMath.Compute();
                Result.SetValue("Cp", xbarMath.Cp);
                Result.SetValue("Cpk", xbarMath.Cpk);
                Result.SetValue("Cr", xbarMath.Cr);
                Result.SetValue("PC%", xbarMath.PcPercent);
                Result.SetValue("XLCL", xbarMath.XLcl);
                Result.SetValue("XUCL", xbarMath.XUcl);
                Result.SetValue("XCL", xbarMath.XCl);
                Result.SetValue("RLCL", xbarMath.RLcl);
                Result.SetValue("RCL", xbarMath.RCl);
                Result.SetValue("RUCL", xbarMath.RUcl);
                // The data counts as in control only when neither the subgroup tests nor the
                // individual tests failed.
                Result.SetValue("In Control", !xbarMath.IsTestFailded && !indMath.IsTestFailded);

                // SigmaEst is the spec width over 6·Cp. With USL 12, LSL 8 and Cp 1.333 it is
                // 4/6/1.333 ≈ 0.5. A zero Cp yields 0.0 instead of a division.
                if (Result.GetDoubleValue("Cp", 0) != 0)
                    Result.SetValue("SigmaEst", (xbarMath.ChartData.USL - xbarMath.ChartData.LSL) / 6.0 / Result.GetDoubleValue("Cp", 0));
                else
                    Result.SetValue("SigmaEst", 0.0);


            }
            else
            {
                Result.SetValue("Cp", indMath.Cp);
                Result.SetValue("Cpk", indMath.Cpk);
                Result.SetValue("Cr", indMath.Cr);
                Result.SetValue("PC%", indMath.PcPercent);
                Result.SetValue("XLCL", indMath.XLcl);
                Result.SetValue("XCL", indMath.XCl);
                Result.SetValue("XUCL", indMath.XUcl);
                Result.SetValue("RLCL", indMath.RLcl);
                Result.SetValue("RCL", indMath.RCl);
                Result.SetValue("RUCL", indMath.RUcl);
                Result.SetValue("In Control", !indMath.IsTestFailded);

                if (Result.GetDoubleValue("Cp", 0) != 0)
                    Result.SetValue("SigmaEst", (indMath.ChartData.USL - indMath.ChartData.LSL) / 6.0 / Result.GetDoubleValue("Cp", 0));
                else
                    Result.SetValue("SigmaEst", 0.0);
                
            }


            // Strictly greater than the threshold. A Cpk equal to the threshold is not capable.
            Result.SetValue("Cpk Capable", Result.GetDoubleValue("Cpk", 0) > DBHandler.SPCCalculationParameters.Current.CapabilityThresholdParams.RegCpkCapability.Value ? true : false);

            // USE OVERALL STDEV TO COMPUTE CP/CPK
            SPCProbability pr = new SPCProbability(_chartData, true);
            // The variable's distribution type is forced to Normal while the overall figures are
            // computed, then restored. Pp and Ppk therefore always assume a normal distribution,
            // and the shared variable keeps its own type afterwards.
            SPCDistType dt = _chartData.Variable.DistributionType;
            _chartData.Variable.DistributionType = SPCDistType.Normal;
            pr.UpdateDistributionType();
            pr.Compute();
            _chartData.Variable.DistributionType = dt;

            Result.SetValue("Pp", pr.Cp);
            Result.SetValue("Ppk", pr.Cpk);
            Result.SetValue("% Est Out Spec", pr.EstOutSpec);

            // With Pp 1.25, PP% is 80 and Pr is 0.8. When Pp counts as zero for IsZero, both are
            // stored as NaN.
            if (DPApplication.IsZero(Math.Abs(pr.Cp)))
            {
                Result.SetValue("PP%", double.NaN);
                Result.SetValue("Pr", double.NaN);
            }
            else
            {
                Result.SetValue("PP%", 100.0 / pr.Cp);
                Result.SetValue("Pr", 1.0 / pr.Cp);  
            }

            Result.SetValue("Ppk Capable", Result.GetDoubleValue("Ppk", 0) > DBHandler.SPCCalculationParameters.Current.CapabilityThresholdParams.RegPpkCapability.Value ? true : false);

            // When the estimated standard deviation is not used, the overall figures replace the
            // Cp family and the P family is zeroed. "Ppk Capable" must already be computed at this
            // point, because "Cpk Capable" copies it before it is reset to false.
            if (!DBHandler.SPCCalculationParameters.Current.CapabilityThresholdParams.RegIsUseEstimatedStdDev.Value)
            {
                Result.SetValue("Cp", Result.GetValue("Pp"));
                Result.SetValue("Cpk", Result.GetValue("Ppk"));
                Result.SetValue("Cr", Result.GetValue("Pr"));
                Result.SetValue("PC%", Result.GetValue("PP%"));
                Result.SetValue("Cpk Capable", Result.GetValue("Ppk Capable"));
                Result.SetValue("Pp", 0.0);
                Result.SetValue("Ppk", 0.0);
                Result.SetValue("Pr", 0.0);
                Result.SetValue("PP%", 0.0);
                Result.SetValue("Ppk Capable", false);
            }

            // Skewness
            SPCSkewness skewness = new SPCSkewness(_chartData);
            skewness.Compute();
            Result.SetValue("Skewness", skewness.Skewness);
            Result.SetValue("Kurtosis", skewness.Kurtosis);

            // Caompute cg and cgk
            SPCGaugeCapability gaugeCapability = new SPCGaugeCapability();
            // Gauge capability works on the full transaction list and the variable, not on the
            // filtered chart values.
            gaugeCapability.Compute(_chartData.TransactionList, _chartData.Variable);
            Result.SetValue("Cg", gaugeCapability.Cg);
             Result.SetValue("Cgk", gaugeCapability.Cgk);

            // After a successful run, the exception entry for the not-enough-data message is
            // cleared.
            ExceptionHandler.ClearException(MSG_DataNotEnough());

            return true;
        }

        /// <summary>
        /// Created lazily on first access, so Compute and readers share one instance.
        /// </summary>
        public Net.DalbeTor.SOLLETIX.Datapage.DBHandler.DPKeyValues Result { get { if (_result == null) _result = new DPKeyValues(); return _result; } }
    }

}
