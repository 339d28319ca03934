/*
 * Computes SPC statistics for a chart data set and turns them into chart primitives for drawing.
 * SPCChartsHandler.Compute stores the data, prepares it, and runs the GetParameters, GetSummary
 * and GetCollection hooks. AddChartElements then resets the three primitive lists and calls the
 * PreAddChart and AddChart hooks, but only when coordinate info exists. It finishes by adding
 * invisible corner primitives for each area. The derived handler runs individual, subgroup,
 * probability and skewness math in GetParameters, then lays the results out as two text matrices:
 * a distribution summary and a capability table. Compute must succeed before AddChartElements,
 * because the layout reads the math objects that Compute creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;


using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// Base handler holding the data, the output primitive lists and the area sizes; subclasses
    /// fill in the virtual hooks.
    /// </summary>
    public class SPCChartsHandler
    {
        /// <summary>
        /// coorInfo may be null; AddChartElements then skips the PreAddChart and AddChart hooks and
        /// adds only the corner primitives.
        /// </summary>
        public SPCChartsHandler(CoordinateInfo coorInfo)
        {
            _coordinateInfoObj = coorInfo;
        }

        #region 方法

        /// <summary>
        /// Returns false when data is null or GetParameters fails; GetSummary and GetCollection run
        /// only after a successful GetParameters. The data is stored even when null, so ChartData
        /// always reflects the latest call.
        /// </summary>
        public bool Compute(SPCChartData data)
        {
            _chartData = data;

            if (_chartData == null) return false;

            // Initial runs before any hook, so every override sees data already prepared.
            _chartData.Initial();

            bool result = GetParameters();
            if (!result)
                return false;

            GetSummary();

            GetCollection();

            return true;
        }

        /// <summary>
        /// Sizes are stored before the hooks run so that PreAddChart and AddChart can read them.
        /// </summary>
        public void AddChartElements(Size general, Size upperHalf, Size lowerHalf)
        {
            _szGeneral = general;
            _szUpperHalf = upperHalf;
            _szLowerHalf = lowerHalf;

            // Clearing on every call keeps repeated layouts from piling primitives onto the lists.
            _primitiveList.Clear();
            _upperList.Clear();
            _lowerList.Clear();

            if (_coordinateInfoObj != null)
            {
                _coordinateInfoObj.Clear();

                PreAddChart();
                AddChart();
            }

            // Hidden from the legend and from hit testing, this primitive only places two
            // transparent, unmarked nodes at (0,0) and at the full general size, spanning the
            // whole area. It is added after the hooks, so it sits behind any subclass primitives
            // in the list.
            ChartPrimitive cp = new ChartPrimitive();
            cp.ShowInLegend = false;
            cp.HitTest = false;
            cp.AddNode(new ChartPoint(new Point(0, 0),
                   ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
            cp.AddNode(new ChartPoint(new Point(_szGeneral.Width, _szGeneral.Height),
                   ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
            _primitiveList.Add(cp);

            // Same transparent corner pair, sized to the upper half area and added to the upper
            // list.
            ChartPrimitive cpUp = new ChartPrimitive();
            cpUp.ShowInLegend = false;
            cpUp.HitTest = false;
            cpUp.AddNode(new ChartPoint(new Point(0, 0),
                   ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
            cpUp.AddNode(new ChartPoint(new Point(_szUpperHalf.Width, _szUpperHalf.Height),
                   ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
            _upperList.Add(cpUp);

            // Same transparent corner pair, sized to the lower half area and added to the lower
            // list.
            ChartPrimitive cpDown = new ChartPrimitive();
            cpDown.ShowInLegend = false;
            cpDown.HitTest = false;
            cpDown.AddNode(new ChartPoint(new Point(0, 0),
                   ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
            cpDown.AddNode(new ChartPoint(new Point(_szLowerHalf.Width, _szLowerHalf.Height),
                   ChartPoint.MarkerTypes.NONE, System.Windows.Media.Colors.Transparent));
            _lowerList.Add(cpDown);
        }

        #endregion

        #region 这部分是供子类实现需要重载的函数

        /// <summary>
        /// The default returns true, so a subclass that computes nothing still lets Compute
        /// continue to the summary steps.
        /// </summary>
        protected virtual bool GetParameters()
        {
            return true;
        }

        /// <summary>
        /// Called before AddChart inside AddChartElements, and only when coordinate info is
        /// present.
        /// </summary>
        protected virtual void PreAddChart()
        {
        }

        protected virtual void AddChart()
        {
        }

        /// <summary>
        /// Public and virtual; Compute calls it only after GetParameters has succeeded.
        /// </summary>
        public virtual void GetSummary()
        {
        }

        public virtual void GetCollection()
        {
        }

        #endregion

        #region 一些静态函数

        /// <summary>
        /// Maps an index in [0, count-1] linearly onto [0, realSize]. For example, realSize 100,
        /// count 5 and index 2 give 100/4*2 = 50. A count of 1 or less returns 0, which avoids
        /// dividing by zero.
        /// </summary>
        public static double IndexToPixel(double pointIndex, double realSize, double pointsCount)
        {
            if (!(pointsCount > 1)) return 0;

            return realSize / (pointsCount - 1) * pointIndex;
        }

        /// <summary>
        /// Returns the centre of a column. For example, width 100, 4 columns and index 1 give
        /// 25*1.5 = 37.5. A count of zero returns 0.
        /// </summary>
        public static double IndexToPixel_Column(double columnIndex, double wndWidth, int columnsCount)
        {
            if (columnsCount == 0) return 0;

            return wndWidth / columnsCount * (columnIndex + 0.5);
        }

        /// <summary>
        /// Linear scale from [min, max] onto [0, length]; swapped bounds are put back in order
        /// first. For example, value 15, min 10, max 30 and length 200 give 5/20*200 = 50. Values
        /// outside the range land outside [0, length]. A range that IsNotZero rejects returns 0.
        /// </summary>
        public static double ValueToPixel(double value, double length, double min, double max)
        {
            if (min > max)
                DPApplication.swap(ref min, ref max);

            if (DPApplication.IsNotZero(max - min))
                return (value - min) / (max - min) * length;
            else
                return 0;
        }

        /// <summary>
        /// Gives 70% of the width shared among the columns, capped by the global maximum column
        /// fraction. For example, 10 columns give 0.07; with a cap of 0.05 the result is
        /// width*0.05.
        /// </summary>
        public static double GetColumnWidth(double wndWidth, int ColumnsCount)
        {
            double fNormalWidth = 0.7 / ColumnsCount;

            return wndWidth * Math.Min(fNormalWidth, ChartGlobalParameters.Current.RegMaxColumnWidth.Value);
        }


        #endregion

        #region 属性  
        public SPCChartData ChartData
        {
            get { return _chartData; }
        }

        /// <summary>
        /// Filled by AddChartElements; in the derived handler the text primitive comes before the
        /// corner primitive.
        /// </summary>
        public List<ChartPrimitive> PrimitiveList
        {
            get { return _primitiveList; }
        }

        public List<ChartPrimitive> PrimitiveUpperList
        {
            get { return _upperList; }
        }

        public List<ChartPrimitive> PrimitiveLowerList
        {
            get { return _lowerList; }
        }

        /// <summary>
        /// Stays null unless an override of GetSummary assigns _summaryText.
        /// </summary>
        public string SummaryText
        {
            get { return _summaryText; }
        }

        public string CollectionText
        {
            get { return _collectionText; }
        }

        /// <summary>
        /// Each static colour getter builds its value on every read.
        /// </summary>
        public static System.Windows.Media.Color ColorGood
        {
            get { return (System.Windows.Media.Color.FromRgb(0, 0, 0)); }
        }

        public static System.Windows.Media.Color ColorOutOfTolerance
        {
            get { return System.Windows.Media.Color.FromRgb(255, 0, 0); }
        }

        public static System.Windows.Media.Color ColorExclude
        {
            get { return (System.Windows.Media.Colors.Orange); }
        }

        public static System.Windows.Media.Color ColorOutOfControl
        {
            get { return System.Windows.Media.Color.FromRgb(214, 186, 16); }
        }

        #endregion

        #region 这部分是需要继承，所以不能放在私有里面
        /// <summary>
        /// Shared with subclasses; _chartData is set by Compute, and the lists are refilled by
        /// AddChartElements.
        /// </summary>
        protected SPCChartData _chartData;
        protected List<ChartPrimitive> _primitiveList = new List<ChartPrimitive>();
        protected List<ChartPrimitive> _upperList = new List<ChartPrimitive>();
        protected List<ChartPrimitive> _lowerList = new List<ChartPrimitive>();

        protected CoordinateInfo _coordinateInfoObj;

        protected string _summaryText;
        protected string _collectionText;

        protected Size _szGeneral;
        protected Size _szUpperHalf;
        protected Size _szLowerHalf;

        #endregion
    }
    /// <summary>
    /// Statistics-and-capability view: it draws no curves, only two text tables built from four
    /// kinds of computed statistics.
    /// </summary>
    public class SPCStatisticsAndCapabilityChartHandler
        : SPCChartsHandler
    {
        public SPCStatisticsAndCapabilityChartHandler(CoordinateInfo coorInfo)
            : base(coorInfo)
        {

        }

        /// <summary>
        /// Needs at least one variable. The math objects are created in the order individual,
        /// subgroup, probability, skewness, and the first failure stops the chain with false.
        /// Fields for the later steps are then left as they were.
        /// </summary>
        protected override bool GetParameters()
        {
            if (_chartData == null || _chartData.VariableList.Count == 0)
                return false;

            _indMath = new SPCIndividualChartMath(_chartData);
            bool result = _indMath.Compute();
            if (!result) return false;

            _subMath = new SPCSubgroupChartMath(_chartData);
            // The subgroup chart type is forced to XBAR_R in the shared global parameters while
            // the subgroup math runs and restored right after. The type the math ran with is kept
            // for the labels OutputDist later picks.
            var originSubChartType = DBHandler.SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value;
            DBHandler.SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value = SUBChartType.XBAR_R;
            result = _subMath.Compute();
            _subChartType = DBHandler.SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value;
            DBHandler.SPCCalculationParameters.Current.ControlChartsParams.RegSubChartType.Value = originSubChartType;
            if (!result)
                return false;

            // The probability math is run with the distribution type set to Normal, and the
            // original type is put back on both the failure and success paths. OutputDist later
            // switches on that restored type.
            _prob = new SPCProbability(_chartData, true);
            DBHandler.SPCDistType originDistributionType = _chartData.Variable.DistributionType;

            // UpdateDistributionType is called after the type change and before Compute, so the
            // probability object runs with the temporary Normal type.
            _chartData.Variable.DistributionType = SPCDistType.Normal;
            _prob.UpdateDistributionType();
            result = _prob.Compute();

            if (!result)
            {
                _chartData.Variable.DistributionType = originDistributionType;
                return false;
            }

            // 恢复原来的分布模式
            _chartData.Variable.DistributionType = originDistributionType;

            // Skewness comes last; if it fails, Compute fails too, although the other math objects
            // stay filled.
            _skewnessObj = new SPCSkewness(_chartData);
            if (!_skewnessObj.Compute())
                return false;

            return true;
        }

        /// <summary>
        /// Both matrices are reused across layouts. Clearing them first keeps repeated calls from
        /// appending extra columns, since AddColumn adds to what is already there.
        /// </summary>
        protected override void PreAddChart()
        {
            if (_chartData == null || _chartData.VariableList.Count == 0)
                return;

            _matrixDistribution.ClearData();
            _matrixCapability.ClearData();

            #region 输出分布图矩阵化
            OutputDist();
            #endregion

            #region 输出能力分析表
            OutputCap();
            #endregion
        }

        /// <summary>
        /// Puts both text matrices into a single primitive, which the base class adds ahead of its
        /// corner primitive.
        /// </summary>
        protected override void AddChart()
        {
            _coordinateInfoObj.Clear();

            ChartPrimitive cp = new ChartPrimitive();
            cp.HitTest = false;
            cp.ShowInLegend = false;
            cp.AddNode(new ChartText(_matrixDistribution));
            cp.AddNode(new ChartText(_matrixCapability));
            _primitiveList.Add(cp);
        }

        /// <summary>
        /// Builds six columns in creation order: tldCDone, tldCTwo, tgbCTwo, tgbCDone, tlcCDone,
        /// tlcCTwo. These form three label/value pairs. Every section adds exactly one cell to each
        /// column, nulls included, so the rows stay aligned across columns.
        /// </summary>
        private void OutputDist()
        {
            SPCStatisticsAndCapabilityChartParameters chartParams = _chartData.Parameters.StatisticsAndCapabilityChartParams;
            SPCSubgroupParameters subParams = DBHandler.SPCCalculationParameters.Current.SubgroupParams;

            SolidColorBrush blue = new SolidColorBrush(Color.FromRgb(55, 84, 132));
            SolidColorBrush green = new SolidColorBrush(Color.FromRgb(199, 237, 204));

            SPCTextColumn tldCDone = _matrixDistribution.AddColumn();
            SPCTextColumn tldCTwo = _matrixDistribution.AddColumn();

            SPCTextColumn tgbCTwo = _matrixDistribution.AddColumn();
            SPCTextColumn tgbCDone = _matrixDistribution.AddColumn();

            SPCTextColumn tlcCDone = _matrixDistribution.AddColumn();
            SPCTextColumn tlcCTwo = _matrixDistribution.AddColumn();

            // Header row: only the first cell carries text; the other five are blue blanks.
            tldCDone.Add("Distribution Statistics", TextAlignment.Left, System.Windows.Media.Brushes.White, blue, 0);
            tldCTwo.Add(null, blue);

            tgbCTwo.Add(null, blue);
            tgbCDone.Add(null, blue);

            tlcCDone.Add(null, blue);
            tlcCTwo.Add(null, blue);

            // 子组分析

            if (chartParams.RegShowSubMeanRange.Value && subParams.RegSubgroupSize.Value > 1)
            {
                // The subgroup row appears only when it is enabled and the subgroup size is above
                // 1. Its labels come from the subgroup chart type recorded in GetParameters, and
                // its values are always XCl and RCl.
                string nameXbar = null;
                string nameR = null;
                switch (_subChartType)
                {
                    case SUBChartType.XBAR_R:
                        nameXbar = "XBAR-BAR=";
                        nameR = "R-BAR\t=";
                        break;
                    case SUBChartType.XBAR_S:
                        nameXbar = "XBAR-BAR=";
                        nameR = "S-BAR\t=";
                        break;
                    case SUBChartType.XT_S:
                    case SUBChartType.XT_SD:
                        nameXbar = "XT-BAR\t =";
                        nameR = "R-BAR\t=";
                        break;
                    default:
                        nameXbar = "XT-BAR\t =";
                        nameR = "R-BAR\t=";
                        break;
                }
                tldCDone.Add(nameXbar, TextAlignment.Left, Brushes.Black, green);
                tldCTwo.Add(_subMath.XCl, TextAlignment.Left, green);

                tgbCTwo.Add(nameR, TextAlignment.Left, Brushes.Black, green);
                tgbCDone.Add(_subMath.RCl, TextAlignment.Left, green);

                tlcCDone.Add(null, green);
                tlcCTwo.Add(null, green);
            }

            // 个体分析

            if (chartParams.RegShowIndMeanRange.Value)   //  整个都加个是否显示的开关
            {
                // Individual row: the mean label always reads X-BAR; the second label depends on
                // the individual chart type.
                tldCDone.Add("X-BAR\t  =", TextAlignment.Left, Brushes.Black, green);
                tldCTwo.Add(_indMath.XCl, TextAlignment.Left, green);

                // Only XrPr_PR gets the PR-BAR label; every other type shows MR-BAR. The value is
                // RCl either way.
                if (SPCCalculationParameters.Current.ControlChartsParams.RegIndChartType.Value == INDChartType.XrPr_PR)
                {
                    tgbCTwo.Add("PR-BAR\t=", TextAlignment.Left, Brushes.Black, green);
                }
                else
                {
                    tgbCTwo.Add("MR-BAR\t=", TextAlignment.Left, Brushes.Black, green);
                }
                tgbCDone.Add(_indMath.RCl, TextAlignment.Left, green);

                tlcCDone.Add(null, green);
                tlcCTwo.Add(null, green);
            }
            if (chartParams.RegShowHighLowValue.Value)
            {
                // The High/Low row takes its values from UpperMax and UpperMin.
                tldCDone.Add("High\t  =", TextAlignment.Left, Brushes.Black, green);
                tldCTwo.Add(_indMath.UpperMax, TextAlignment.Left, green);

                tgbCTwo.Add("Low\t=", TextAlignment.Left, Brushes.Black, green);
                tgbCDone.Add(_indMath.UpperMin, TextAlignment.Left, green);

                tlcCDone.Add(null, green);
                tlcCTwo.Add(null, green);
            }

            // Specification

            if (chartParams.RegShowSpecLimits.Value)
            {
                // The spec limits row shows the raw USL and LSL, with no check on their order;
                // OutputCap is where that check happens.
                tldCDone.Add("USL\t  =", TextAlignment.Left, Brushes.Black, green);
                tldCTwo.Add(_chartData.USL, TextAlignment.Left, green);

                tgbCTwo.Add("LSL\t=", TextAlignment.Left, Brushes.Black, green);
                tgbCDone.Add(_chartData.LSL, TextAlignment.Left, green);

                tlcCDone.Add(null, green);
                tlcCTwo.Add(null, green);
            }

            // Dist相关
            switch (_chartData.Variable.DistributionType)
            {
                // Weibull_3 and Binomial fill all three pairs, while Gamma, Lognormal and
                // Exponential leave the third pair blank. Normal and any unlisted type add no row
                // at all.
                case SPCDistType.Weibull_3:
                    tldCDone.Add("A\t  =", TextAlignment.Left, Brushes.Black, green);
                    tldCTwo.Add(_prob.A, TextAlignment.Left, green);

                    tgbCTwo.Add("ALPHA\t=", TextAlignment.Left, Brushes.Black, green);
                    tgbCDone.Add(_prob.Alpha, TextAlignment.Left, green);

                    tlcCDone.Add("BETA\t=", TextAlignment.Left, Brushes.Black, green);
                    tlcCTwo.Add(_prob.Beta, TextAlignment.Left, green);

                    break;
                case SPCDistType.Gamma:
                case SPCDistType.Lognormal:
                    tldCDone.Add("A\t  = ", TextAlignment.Left, Brushes.Black, green);
                    tldCTwo.Add(_prob.A, TextAlignment.Left, green);

                    tgbCTwo.Add("ALPHA\t=", TextAlignment.Left, Brushes.Black, green);
                    tgbCDone.Add(_prob.Alpha, TextAlignment.Left, green);

                    tlcCDone.Add(null, green);
                    tlcCTwo.Add(null, green);
                    break;
                case SPCDistType.Exponential:
                    tldCDone.Add("A\t  =", TextAlignment.Left, Brushes.Black, green);
                    tldCTwo.Add(_prob.A, TextAlignment.Left, green);

                    tgbCTwo.Add("S\t=", TextAlignment.Left, Brushes.Black, green);
                    tgbCDone.Add(_prob.Sigma, TextAlignment.Left, green);

                    tlcCDone.Add(null, green);
                    tlcCTwo.Add(null, green);
                    break;
                case SPCDistType.Binomial:
                    tldCDone.Add("A\t  =", TextAlignment.Left, Brushes.Black, green);
                    tldCTwo.Add(_prob.A, TextAlignment.Left, green);

                    tgbCTwo.Add("S\t=", TextAlignment.Left, Brushes.Black, green);
                    tgbCDone.Add(_prob.Sigma, TextAlignment.Left, green);

                    tlcCDone.Add("MU\t=", TextAlignment.Left, Brushes.Black, green);
                    tlcCTwo.Add(_prob.Mu, TextAlignment.Left, green);
                    break;
            }

            // Skewness and kurtosis show only for the Normal type, so they never appear next to a
            // fitted-distribution row.
            if (chartParams.RegShowSkewnessKurtosis.Value &&
                _chartData.Variable.DistributionType == SPCDistType.Normal)
            {
                tldCDone.Add("Skewness =", TextAlignment.Left, Brushes.Black, green);
                tldCTwo.Add(_skewnessObj.Skewness, TextAlignment.Left, green);

                tgbCTwo.Add("Kurtosis\t=", TextAlignment.Left, Brushes.Black, green);
                tgbCDone.Add(_skewnessObj.Kurtosis, TextAlignment.Left, green);

                tlcCDone.Add(null, green);
                tlcCTwo.Add(null, green);
            }

        }

        /// <summary>
        /// Builds five columns: a label column, then individual, subgroup, Pp-label and probability
        /// columns. As in OutputDist, each row adds one cell to every column.
        /// </summary>
        private void OutputCap()
        {
            SPCStatisticsAndCapabilityChartParameters chartParams = _chartData.Parameters.StatisticsAndCapabilityChartParams;
            SPCSubgroupParameters subParams = DBHandler.SPCCalculationParameters.Current.SubgroupParams;

            SolidColorBrush blue = new SolidColorBrush(Color.FromRgb(55, 84, 132));
            SolidColorBrush green = new SolidColorBrush(Color.FromRgb(199, 237, 204));

            // When the PC% option is off, the ratio rows show Cr and Pr; when it is on, they show
            // PC% and PP%.
            bool bIsM = !chartParams.RegShowPcPercentNotCR.Value;

            SPCTextColumn tldCTwo = _matrixCapability.AddColumn();
            SPCTextColumn tgbCDone = _matrixCapability.AddColumn();
            SPCTextColumn tlcCTwo = _matrixCapability.AddColumn();
            SPCTextColumn tlcCDone = _matrixCapability.AddColumn();
            SPCTextColumn tlcCTre = _matrixCapability.AddColumn();

            tldCTwo.Add("Capability Table", TextAlignment.Left, System.Windows.Media.Brushes.White, blue, 0);
            tgbCDone.Add(null, blue);
            tlcCTwo.Add(null, blue);
            tlcCDone.Add(null, blue);
            tlcCTre.Add(null, blue);

            // A USL below the LSL is treated as having no limits: one message row is added and the
            // rest of the table is skipped. Equal limits pass through.
            if (_chartData.USL < _chartData.LSL)
            {
                tldCTwo.Add("No Specification Limits", TextAlignment.Left, System.Windows.Media.Brushes.Red, green, 0);
                tgbCDone.Add(null, green);
                tlcCTwo.Add(null, green);
                tlcCDone.Add(null, green);
                tlcCTre.Add(null, green);
                return;
            }

            // The header row naming the three estimate columns exists only in estimated-std-dev
            // mode.
            if (SPCCalculationParameters.Current.CapabilityThresholdParams.RegIsUseEstimatedStdDev.Value)
            {
                tldCTwo.Add(null, green);
                tgbCDone.Add("Individual", TextAlignment.Center, Brushes.Black, green);
                tlcCTwo.Add("Subgroup", TextAlignment.Center, Brushes.Black, green);
                tlcCDone.Add(null, green);
                tlcCTre.Add("Probability", TextAlignment.Center, Brushes.Black, green);
            }

            // The four label rows are S, Cp, Cpk and ratio. Every value column below gets exactly
            // four cells to match.
            tldCTwo.Add("S", TextAlignment.Left, Brushes.Black, green);
            tldCTwo.Add("Cp", TextAlignment.Left, Brushes.Black, green);
            tldCTwo.Add("Cpk", TextAlignment.Left, Brushes.Black, green);
            tldCTwo.Add(bIsM ? "Cr" : "PC%", TextAlignment.Left, Brushes.Black, green);

            // 开始计算
            bool bIsValide = true;
            // Unless capability is allowed for out-of-control data, a failed test in either the
            // individual or the subgroup math blanks every value with NONE, including the
            // probability values.
            if (!DBHandler.SPCCalculationParameters.Current.CapabilityThresholdParams.RegIsCalcuCapabilityOutCtrl.Value)
            {
                if (_indMath.IsTestFailded || _subMath.IsTestFailded)
                {
                    bIsValide = false;
                }
            }

            bool bShowValue = true;
            // With one-sided limits, and unless one-sided Cp is enabled, only the Cp cells show
            // NONE; S, Cpk and the ratio are still printed.
            if (!DBHandler.SPCCalculationParameters.Current.CapabilityThresholdParams.RegIsCalcuCpPpOneSided.Value)
            {
                if (_chartData.IsOneSideSpecLimits)
                {
                    bShowValue = false;
                }
            }

            // Points at whichever column gets the probability values: the last column in estimated
            // mode, otherwise the second column, directly after the labels.
            SPCTextColumn tldCDone = null;
            if (SPCCalculationParameters.Current.CapabilityThresholdParams.RegIsUseEstimatedStdDev.Value)
            {
                if (!bIsValide)
                {
                    tgbCDone.Add("NONE", green);
                    tgbCDone.Add("NONE", green);
                    tgbCDone.Add("NONE", green);
                    tgbCDone.Add("NONE", green);

                }
                else
                {
                    // Cp is formatted into a string so that it can be swapped for NONE; the other
                    // values are passed as raw numbers.
                    tgbCDone.Add(_indMath.SigmaEst, TextAlignment.Center, green);
                    tgbCDone.Add(bShowValue ? DPApplication.GetValueString(_indMath.Cp) : "NONE", TextAlignment.Center, Brushes.Black, green);
                    tgbCDone.Add(_indMath.Cpk, TextAlignment.Center, green);
                    tgbCDone.Add(bIsM ? _indMath.Cr : _indMath.PcPercent, TextAlignment.Center, green);
                }

                if (!bIsValide)
                {
                    tlcCTwo.Add("NONE", green);
                    tlcCTwo.Add("NONE", green);
                    tlcCTwo.Add("NONE", green);
                    tlcCTwo.Add("NONE", green);
                }
                else
                {
                    tlcCTwo.Add(_subMath.SigmaEst, TextAlignment.Center, green);
                    tlcCTwo.Add(bShowValue ? DPApplication.GetValueString(_subMath.Cp) : "NONE", TextAlignment.Center, Brushes.Black, green);
                    tlcCTwo.Add(_subMath.Cpk, TextAlignment.Center, green);
                    tlcCTwo.Add(bIsM ? _subMath.Cr : _subMath.PcPercent, TextAlignment.Center, green);
                }

                // The fourth column holds the Pp, Ppk and Pr or PP% labels for the probability
                // values beside it, with a blank in the S row.
                tlcCDone.Add(null, green);
                tlcCDone.Add(" Pp ", TextAlignment.Left, Brushes.Black, green);
                tlcCDone.Add(" Ppk ", TextAlignment.Left, Brushes.Black, green);
                tlcCDone.Add(bIsM ? " Pr " : " PP% ", TextAlignment.Left, Brushes.Black, green);

                tldCDone = tlcCTre;
            }
            else
            {
                // Without estimated std dev, columns three to five get four blank cells each,
                // which keeps the row count equal to the label column.
                tlcCTwo.Add(null, green);
                tlcCTwo.Add(null, green);
                tlcCTwo.Add(null, green);
                tlcCTwo.Add(null, green);

                tlcCDone.Add(null, green);
                tlcCDone.Add(null, green);
                tlcCDone.Add(null, green);
                tlcCDone.Add(null, green);

                tlcCTre.Add(null, green);
                tlcCTre.Add(null, green);
                tlcCTre.Add(null, green);
                tlcCTre.Add(null, green);

                tldCDone = tgbCDone;
            }

            if (!bIsValide)
            {
                tldCDone.Add("NONE", green);
                tldCDone.Add("NONE", green);
                tldCDone.Add("NONE", green);
                tldCDone.Add("NONE", green);
            }
            else
            {
                // S, Cp and Cpk come straight from the probability math, which ran under the
                // temporary Normal type.
                tldCDone.Add(_prob.Sigma, TextAlignment.Center, green);
                tldCDone.Add(bShowValue ? DPApplication.GetValueString(_prob.Cp) : "NONE", TextAlignment.Center, Brushes.Black, green);
                tldCDone.Add(_prob.Cpk, TextAlignment.Center, green);

                // The ratio is not taken from the probability object. It is read by key, Pr or PP%
                // following bIsM, from the values that CaculateSpecifications writes into a fresh
                // key-value set.
                DBHandler.DPKeyValues keys = new DBHandler.DPKeyValues();
                ChartHelper.CaculateSpecifications(_chartData, keys);
                tldCDone.Add(bIsM ? keys.GetDoubleValue("Pr") : keys.GetDoubleValue("PP%"), TextAlignment.Center, green);
            }
        }

        #region 属性

        /// <summary>
        /// These accessors stay null until GetParameters has created the objects; after a failed
        /// Compute, some may be set while others are not.
        /// </summary>
        public SPCIndividualChartMath IndMath
        {
            get { return _indMath; }
        }

        public SPCSubgroupChartMath SubMath
        {
            get { return _subMath; }
        }

        public SPCProbability Prob
        {
            get { return _prob; }
        }
        #endregion

        #region 矩阵
        SPCIndividualChartMath _indMath;
        SPCSubgroupChartMath _subMath;
        /// <summary>
        /// Read right after the subgroup math runs, while the global subgroup type is still set to
        /// XBAR_R.
        /// </summary>
        SUBChartType _subChartType;
        SPCProbability _prob;
        SPCSkewness _skewnessObj;

        /// <summary>
        /// Created once per handler and refilled by PreAddChart on each layout.
        /// </summary>
        SPCTextMatrix _matrixDistribution = new SPCTextMatrix();
        SPCTextMatrix _matrixCapability = new SPCTextMatrix();
        #endregion
    }
}
