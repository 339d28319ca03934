/*
 * Builds two pass/fail tables of control-chart test results, one for individual data and one for
 * subgroup data, and draws them as text on the chart. GetParameters runs the individual and
 * subgroup math. PreAddChart reads each one's mean (X) and range (R) test results into a
 * three-column text matrix, writing result cells through AddResult. AddChart puts both matrices
 * into a single chart primitive. PreAddChart reads the fields GetParameters sets, so it depends on
 * that call having succeeded, and AddChart draws whatever PreAddChart last wrote into the
 * matrices.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCATTTestChartHandler : SPCChartsHandler
    {
        /// <summary>
        /// Hold the individual and subgroup computations; set by GetParameters and read by
        /// PreAddChart for their X and R test results.
        /// </summary>
        private SPCIndividualChartMath _indMath;
        private SPCSubgroupChartMath _subMath;
        /// <summary>
        /// Each text table is created once per handler and cleared, not replaced, on every
        /// PreAddChart call; AddChart wraps these same objects in chart text nodes.
        /// </summary>
        private SPCTextMatrix _indMatrix = new SPCTextMatrix();
        private SPCTextMatrix _subMatrix = new SPCTextMatrix();
        /// <summary>
        /// Cell texts written by AddResult; they stay null until PreAddChart has run.
        /// </summary>
        private string _pass;
        private string _fail;

        public SPCATTTestChartHandler(CoordinateInfo info)
            : base(info)
        { }

        /// <summary>
        /// Computes the individual math first and the subgroup math only if that succeeds. A false
        /// result from either Compute returns false; when the individual computation fails,
        /// _subMath keeps whatever it held before.
        /// </summary>
        protected override bool GetParameters()
        {
            _indMath = new SPCIndividualChartMath(_chartData);
            if (!_indMath.Compute())
                return false;

            // Reached only after the individual computation succeeded.
            _subMath = new SPCSubgroupChartMath(_chartData);
            if (!_subMath.Compute())
                return false;

            return true;
        }

        /// <summary>
        /// Fills both text tables from the test results: a header row, then one row for each test
        /// index 0 to 9 whose mean and range results are both non-Blank. Each row adds exactly one
        /// cell to each of the three columns, so the columns always stay the same length.
        /// </summary>
        protected override void PreAddChart()
        {
            string ind = "Individual AT&T,Trends and Runs Tests";
            string sub = "Subgroup AT&T,Trends and Runs Tests";
            string mean = "Mean";
            string range = "Range";
            // The pass and fail texts go into fields because AddResult, a separate method, writes
            // them into the result cells.
            _pass = "PASS";
            _fail = "FAIL";

            // Clearing first keeps rows from an earlier call from piling up under the new ones.
            _indMatrix.ClearData();
            _subMatrix.ClearData();

            //---------------------------------------------------------------------------
            //   Individual
            //---------------------------------------------------------------------------

                SPCAttTests xInd = _indMath.XTests;
                // X holds the mean-chart test results and R the range-chart results; the same two
                // locals are reused later for the subgroup tests.
                SPCAttTests rInd = _indMath.RTests;
                SPCAttTests.ATTResults rX, rR;
                // The dark blue brush is used only for the header row; every label and result cell
                // below it gets the light green background.
                SolidColorBrush headerBack =
                    new SolidColorBrush(Color.FromRgb(55, 84, 132));
                SolidColorBrush passBack =
                    new SolidColorBrush(Color.FromRgb(199, 237, 204));
                // The individual table stays empty when the mask converts to false or either test
                // set is null, and AddChart still adds the empty matrix.
                if (Convert.ToBoolean(SPCCalculationParameters.Current.ControlTestParams.RegMaskInd.Value) && xInd != null && rInd != null)
                {

                    // Column one holds the test name, column two the mean result and column three
                    // the range result.
                    SPCTextColumn c1 = _indMatrix.AddColumn();
                    SPCTextColumn c2 = _indMatrix.AddColumn();
                    SPCTextColumn c3 = _indMatrix.AddColumn();

                    // Add the column headers

                    c1.Add(ind, TextAlignment.Center, Brushes.White, headerBack);
                    c2.Add(mean, TextAlignment.Center, Brushes.White, headerBack);
                    c3.Add(range, TextAlignment.Center, Brushes.White, headerBack);

                    // Add the results

                    rX = xInd.Results[0];
                    // Results must have at least ten entries for indexes 0 to 9, or the indexing
                    // throws.
                    rR = rInd.Results[0];
                    // A test is shown only when both charts have a result for it. If either is
                    // Blank the whole row is left out, so a table holds anywhere from zero to ten
                    // result rows under its header.
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        // The row label is the configured name for this test index, Test0 through
                        // Test8, on the same light green background as the result cells.
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test0, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[1];
                    rR = rInd.Results[1];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test1, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[2];
                    rR = rInd.Results[2];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test2, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[3];
                    rR = rInd.Results[3];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test3, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[4];
                    rR = rInd.Results[4];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test4, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[5];
                    rR = rInd.Results[5];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test5, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[6];
                    rR = rInd.Results[6];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test6, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[7];
                    rR = rInd.Results[7];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test7, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[8];
                    rR = rInd.Results[8];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test8, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[9];
                    rR = rInd.Results[9];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        // The last row's label is built from the crossing counts instead of a
                        // configured name. For example, mean crossings 12 with limits 8 and 20 and
                        // range crossings 5 with limits 4 and 15 give "Center Line Crossing
                        // 12(8,20) 5(4,15)".
                        string testLabel = string.Format("Center Line Crossing {0}({1},{2}) {3}({4},{5})",
                xInd.Crossings, xInd.MinCrossings, xInd.MaxCrossings,
                rInd.Crossings, rInd.MinCrossings, rInd.MaxCrossings);
                        c1.Add(testLabel, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }
                }

                //---------------------------------------------------------------------------
                //   Subroup
                //---------------------------------------------------------------------------

                xInd = _subMath.XTests;
                // Same layout as the individual table, but built from the subgroup results into
                // the subgroup matrix.
                rInd = _subMath.RTests;
                // Here the mask is compared as a number, so any nonzero value turns the subgroup
                // table on.
                if (SPCCalculationParameters.Current.ControlTestParams.RegMaskSub.Value != 0 && xInd != null && rInd != null)
                {

                    SPCTextColumn c1 = _subMatrix.AddColumn();
                    SPCTextColumn c2 = _subMatrix.AddColumn();
                    SPCTextColumn c3 = _subMatrix.AddColumn();

                    // Add the column headers

                    c1.Add(sub, TextAlignment.Center, Brushes.White, headerBack);
                    c2.Add(mean, TextAlignment.Center, Brushes.White, headerBack);
                    c3.Add(range, TextAlignment.Center, Brushes.White, headerBack);

                    // Add the results

                    rX = xInd.Results[0];
                    rR = rInd.Results[0];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test0, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[1];
                    rR = rInd.Results[1];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test1, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[2];
                    rR = rInd.Results[2];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test2, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[3];
                    rR = rInd.Results[3];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test3, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[4];
                    rR = rInd.Results[4];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test4, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[5];
                    rR = rInd.Results[5];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test5, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[6];
                    rR = rInd.Results[6];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test6, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[7];
                    rR = rInd.Results[7];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test7, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[8];
                    rR = rInd.Results[8];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        c1.Add(SPCCalculationParameters.Current.ControlTestParams.Test8, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }

                    rX = xInd.Results[9];
                    rR = rInd.Results[9];
                    if (rX != SPCAttTests.ATTResults.Blank && rR != SPCAttTests.ATTResults.Blank)
                    {
                        string testLabel = string.Format(
                            "Center Line Crossing {0}({1},{2}) {3}({4},{5})",
                            xInd.Crossings, xInd.MinCrossings, xInd.MaxCrossings,
                            rInd.Crossings, rInd.MinCrossings, rInd.MaxCrossings);
                        c1.Add(testLabel, TextAlignment.Left, Brushes.Black, passBack);
                        AddResult(c2, rX);
                        AddResult(c3, rR);
                    }
                }
        }

        /// <summary>
        /// Clears the coordinate info and applies the AT&amp;T chart label angles. It then adds one
        /// primitive holding both tables as text nodes, individual first and subgroup second, kept
        /// out of the legend and out of hit testing.
        /// </summary>
        protected override void AddChart()
        {
            _coordinateInfoObj.Clear();
            _coordinateInfoObj.XAxisLabelAngle = _chartData.Parameters.LabelAngleParams.XLabelAngel_ATTTestChart;
            _coordinateInfoObj.YAxisLabelAngle = _chartData.Parameters.LabelAngleParams.YLabelAngel_ATTTestChart;

            ChartPrimitive p = new ChartPrimitive();
            p.ShowInLegend = false;
            p.HitTest = false;
            p.AddNode(new ChartText(_indMatrix));
            p.AddNode(new ChartText(_subMatrix));
            _primitiveList.Add(p);
        }

        /// <summary>
        /// Adds one result cell. Pass shows the pass text in green, Blank shows four spaces in
        /// green, and any other value shows the fail text in red, all on the same light green
        /// background. The pass and fail texts come from the fields PreAddChart sets, so calling
        /// this before PreAddChart adds null text.
        /// </summary>
        private void AddResult(SPCTextColumn col, SPCAttTests.ATTResults result)
        {
            if (result == SPCAttTests.ATTResults.Blank)
                col.Add("    ", TextAlignment.Center, Brushes.Green,
                    new SolidColorBrush(Color.FromRgb(199, 237, 204)));
            else if (result == SPCAttTests.ATTResults.Pass)
                col.Add(_pass, TextAlignment.Center, Brushes.Green,
                    new SolidColorBrush(Color.FromRgb(199, 237, 204)));
            else
                col.Add(_fail, TextAlignment.Center, Brushes.Red,
                    new SolidColorBrush(Color.FromRgb(199, 237, 204)));
        }
    }
}
