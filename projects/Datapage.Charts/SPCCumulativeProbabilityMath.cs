using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// A SPCCumulativeProbabilityMath object encapsulates a analyzing task of cumulative probability plot.
    /// </summary>
    public class SPCCumulativeProbabilityMath : SPCMathBase
    {
        #region Fields

        /// <summary>
        /// Compute raises this to at least the number of sorted samples, then overwrites it with
        /// the number of points actually plotted.
        /// </summary>
        private int _plotPoints;   // sample counts, from 2 to ...
        /// <summary>
        /// Gets or sets the value that represents the number of sample counts.
        /// </summary>
        public int PlotPoints
        {
            get
            {
                return _plotPoints;
            }
            set
            {
                _plotPoints = value;
            }
        }

        private int _labelCount;  // axis divide count, 32 or 20
        /// <summary>
        /// Gets or sets the value that represents a number of labels on axis.
        /// </summary>
        public int LabelCount
        {
            get
            {
                return _labelCount;
            }
            set
            {
                _labelCount = value;
            }
        }

        private List<Point> _points = new List<Point>();
        /// <summary>
        /// Gets a list of points which the original plot point mapped to the spline curve.
        /// </summary>
        public List<Point> Points
        {
            get
            {
                return _points;
            }
        }

        private double _xMin;
        /// <summary>
        /// Gets the minimum value on x-axis.
        /// </summary>
        public double XMin
        {
            get
            {
                return _xMin;
            }
        }

        private double _xMax;
        /// <summary>
        /// Gets the maximum value on x-axis.
        /// </summary>
        public double XMax
        {
            get
            {
                return _xMax;
            }
        }

        private double _yMin;
        /// <summary>
        /// Gets the minimum value on y-axis.
        /// </summary>
        public double YMin
        {
            get
            {
                return _yMin;
            }
        }

        private double _yMax;
        /// <summary>
        /// Gets the maximum value on y-axis.
        /// </summary>
        public double YMax
        {
            get
            {
                return _yMax;
            }
        }

        private double _xIncr;
        /// <summary>
        /// Gets the increment value of x-axis.
        /// </summary>
        public double XIncr
        {
            get
            {
                return _xIncr;
            }
        }

        private double _correlation;

        private Point _bestFit0 = new Point();
        /// <summary>
        /// Gets the information of one end of the best fit line.
        /// </summary>
        public Point BestFit0
        {
            get
            {
                return _bestFit0;
            }
        }

        private Point _bestFit1 = new Point();
        /// <summary>
        /// Gets the information of one end of the best fit line.
        /// </summary>
        public Point BestFit1
        {
            get
            {
                return _bestFit1;
            }
        }

        private double[] _axisLabel;
        /// <summary>
        /// Gets the axis labels.
        /// </summary>
        public double[] AxisLabel
        {
            get
            {
                return _axisLabel;
            }
        }

        private double[] _zScore;
        /// <summary>
        /// Gets an array of positions on vertical axis, the axis labels have the same indexes in the AxisLabel array.
        /// </summary>
        public double[] LabelPosition
        {
            get
            {
                return _zScore;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initialize the parameters in SPCCumulativeProbabilityMath.
        /// </summary>
        /// <param name="data">The SPCChartData instance that contains variable information.</param>
        /// <param name="showPts">The number of points to plot</param>
        /// <param name="labelCount">The label count.</param>
        public SPCCumulativeProbabilityMath(SPCChartData data, UInt16 showPts, UInt16 labelCount)
            : base(data)
        {
            // Both counts come in as UInt16, so they are never negative.
            _plotPoints = showPts;
            _labelCount = labelCount;
        }

        #endregion

        /// <summary>
        /// Start the SPCChartscumulative computing.
        /// </summary>
        /// <returns><c>true</c> if computing is successful; otherwise, <c>false</c>.</returns>
        public override bool Compute()
        {
            if (_chartData.ValidMeasuredTDList.Count == 0)
            {
                return false;
            }

            // cnt must match the length of Tmed, since both are indexed by the same i below.
            int cnt = _chartData.SortDataObj.SortList.Count;
            if (_plotPoints < cnt)
            {
                _plotPoints = cnt;
            }

            if (_plotPoints < 2)
            {
                return false;
            }

            double minx = _chartData.ValidMeasuredTDList.Min(p => p.Data_Value ?? 0.0);
            double maxx = _chartData.ValidMeasuredTDList.Max(p => p.Data_Value ?? 0.0);
            double rangex = maxx - minx; // partrange
            // With no spread in the data the axis and slope cannot be scaled, so the computation
            // stops.
            if (rangex < 0.000001)
            {
                return false;
            }

            _xMin = _xMax = _xIncr = _yMin = _yMax = 0.0;
            _correlation = 0.0;
            _bestFit0.X = _bestFit0.Y = 0.0;
            _bestFit1.X = _bestFit1.Y = 0.0;

            if (SPCCalculationParameters.Current.SubgroupParams.RegSubgroupSize.Value > 1 && // More than 1 -- fixed or variable subgroup size
                _chartData.Count < (SPCCalculationParameters.Current.SubgroupParams.RegMinSubgroups.Value * SPCCalculationParameters.Current.SubgroupParams.RegSubgroupSize.Value))
            {
                // We can not possibly have enough subgroups on which to make an accurate assessment
                //   So we stop before we begin
                ExceptionHandler.ThrowException(MSG_DataNotEnough(), true);
                return false;
            }

            SPCProbability prob = new SPCProbability(_chartData, true);
            SPCDistType distType = _chartData.Variable.DistributionType;

            // The probability object is forced to a normal distribution for the plot and the
            // variable's own type is put back straight after. An exception in Compute would leave
            // it set to Normal.
            _chartData.Variable.DistributionType = SPCDistType.Normal;
            prob.UpdateDistributionType();
            prob.Compute();
            _chartData.Variable.DistributionType = distType;

            double[] tMed = new double[prob.Tmed.Count];
            prob.Tmed.CopyTo(tMed);
            if (tMed.Length == 0)
            {
                return false;
            }

            // The y-axis spans the normal scores of 0.01% and 99.99%, widened by 1/20 of that span
            // at each end, then divided into 32 steps.
            _yMin = prob.InvVal(0.0001);
            _yMax = prob.InvVal(0.9999);
            double rangez = _yMax - _yMin;
            rangez = (rangez / 20.0);
            _yMin -= rangez;
            _yMax += rangez;
            rangez = ((_yMax - _yMin) / 32.0);

            // x has a 5% margin each side. Example: data from 10 to 20 gives an increment of 0.5
            // and a raw span of 9.5 to 20.5.
            _xIncr = (rangex / 20.0);
            _xMin = minx - _xIncr;
            _xMax = maxx + _xIncr;

            // round off
            double temp = _xMin;
            // Rounds the limits to multiples of the increment, xMin downward and xMax upward, so
            // grid lines fall on whole steps.
            while (temp < 0)
            {
                temp += _xIncr;
            }
            while (temp > _xIncr)
            {
                temp -= _xIncr;
            }
            _xMin -= temp;
            if (temp < 0)
            {
                _xMin -= _xIncr;
            }

            temp = _xMax;
            while (temp < 0)
            {
                temp += _xIncr;
            }
            while (temp > _xIncr)
            {
                temp -= _xIncr;
            }
            _xMax -= temp;
            if (temp > 0) 
            {
                _xMax += _xIncr;
            }

            // calc x,y for plot data points
            int skipFactor = 0;
            // Points are thinned only when the samples outnumber the plot points by more than 10;
            // the first five and last five are always kept.
            if ((cnt - _plotPoints) > 10)
            {
                skipFactor = (cnt + _plotPoints - 1) / _plotPoints;
            }

            _points = new List<Point>();
            double y;
            double sumxy = 0.0,sumxx = 0.0, sumx = 0.0, sumy = 0.0;
            _plotPoints = 0;

            for (int i = 0; i < cnt; i++)
            {
                double x = _chartData.SortDataObj.SortList[i].Data_Value ?? 0.0;
                y = prob.InvVal(tMed[i]);

                // correlation & best fit
                sumx += x;
                sumy += y;
                sumxy += x * y;
                sumxx += x * x;

                // Every skipFactor-th sample is plotted when thinning is on.
                int j = Convert.ToBoolean(skipFactor) ? i % skipFactor : 0;
                if (j == 0 || i < 5 || i > (cnt - 6))
                {
                    _points.Add(new Point(x, y));
                    _plotPoints++;
                }
            }

            // After these lines sumx and sumy hold means, which the slope formula below expects.
            sumx /= cnt;
            sumy /= cnt;

            // axis labels
            _zScore = new double[_labelCount];
            _axisLabel = new double[_labelCount];
            for (int i = 0; i < _labelCount; i++)
            {
                // Each label starts at an even y step, is rounded by fixprob to a readable
                // probability, and its position is then moved to that rounded value's score.
                _zScore[i] = _yMin + i * rangez;
                _axisLabel[i] = fixprob(prob.InvInvVal(_zScore[i]));
                _zScore[i] = prob.InvVal(_axisLabel[i]);
                _axisLabel[i] *= 100.0;
            }

            // best fit line
            double slope = (sumxy - cnt * sumx * sumy) / (sumxx - cnt * sumx * sumx);
            double rangextxt = _xMax - _xMin;

            y = _yMin;
            // Walks up from the bottom in 1/32 steps to find the first y whose fitted x lies
            // inside the x-axis; the loop below does the same from the top, giving the two visible
            // ends of the line.
            while (y < _yMax)
            {
                temp = sumx + (y - sumy) / slope - _xMin;
                if (temp > 0 && temp < rangextxt) 
                {
                    break;
                }
                y += rangez;
            }
            _bestFit0.X = temp + _xMin;
            _bestFit0.Y = y;

            y = _yMax;
            while (y > _yMin)
            {
                temp = sumx + (y - sumy) / slope - _xMin;
                if (temp > 0 && temp < rangextxt)
                {
                    break;
                }
                y -= rangez;
            }
            _bestFit1.X = temp + _xMin;
            _bestFit1.Y = y;

            _correlation = prob.PPCC;

            return true;
        }

        /// <summary>
        /// Fix the probability to a suitable format
        /// </summary>
        /// <param name="v">The value need to be fixed</param>
        /// <returns>A suitable value.</returns>
        public double fixprob(double v)
        {
            double step = 0.1;
            if (v < 0.001 || v > 0.999)
                step = 0.0001;
            else if (v < 0.01 || v > 0.99)
                step = 0.001;
            else if (v < 0.05 || v > 0.95)
                step = 0.01;
            else if (v < 0.1 || v > 0.9)
                step = 0.02;
            else if (v < 0.3 || v > 0.7)
                step = 0.05;

            double temp = v;
            while (temp > step)
            {
                temp -= step;
            }

            // An exact multiple of the step is returned unchanged.
            if (temp > 0)
            {
                return (v - temp + step);
            }
            else
            {
                return v;
            }
        }
    }
}
