/*
 * Draws a target (bullseye) chart of two-axis deviations and builds its summary and point-list
 * text. A subclass's GetParameters fills _math with the computed target data, centroid, mean
 * tolerances and out-of-tolerance count. AddChart, GetSummary and GetCollection then only read
 * that object. Positions are plotted in tolerance units, so a point at 1 lies on the first ring.
 * AddChart stores the axis range through FSet before any DrawLine or DrawEllipse call, because
 * those helpers convert to pixels with that range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    #region ***************************          Target Chart         ************************************
    public class SPCTargetChartHandler : SPCChartsHandler
    {
        /// <summary>
        /// Stays null until a subclass's GetParameters assigns it; every override below
        /// dereferences it.
        /// </summary>
        protected SPCTargetChartMath _math = null;
        protected List<SPCChartData> _listChartData = null;
        /// <summary>
        /// Axis range in tolerance units, written only by FSet and read by every ValueToPixel call
        /// in the drawing helpers.
        /// </summary>
        private double _xMin;
        private double _xMax;
        private double _yMin;
        private double _yMax;
        /// <summary>
        /// Compared with the units setting to choose diameter text (doubled values) or radius text;
        /// as an int field it holds 0 until assigned.
        /// </summary>
        protected int DIAMETER;

        /// <summary>
        /// Label and format texts kept as protected fields so a derived handler can replace them.
        /// </summary>
        protected string IDS_SPCCONTROL_WEIGHT_TPDIAM = "Weight TPDiam ";
        protected string IDS_SPCCONTROL_TPDIAM = "True Position Diameter ";
        protected string IDS_SPCCONTROL_WEIGHT_TPRADIUS = "Weight TPRadius ";
        protected string IDS_SPCCONTROL_TPRADIUS = "True Position Radius ";
        protected string IDS_SPCCONTROL_AVE_ELLIPTICAL_TOL = "AVERAGE ELLIPTICAL TOLERANCE";
        protected string IDS_SPCCONTROL_ELLIPTICAL_TOL = "ELLIPTICAL TOLERANCE";
        protected string IDS_SPCCONTROL_AVE_RECT_TOL = "AVERAGE GEOMETRIC TOLERANCE";
        protected string IDS_SPCCONTROL_RECT_TOL = "GEOMETRIC TOLERANCE";
        protected string IDS_SPCCONTROL_WEIGHTED_CENTROID = "WEIGHTED CENTROID: ";
        protected string IDS_SPCCONTROL_CENTROID = "CENTROID:";
        protected string IDS_SPCCONTROL_TESTED_OUT_TOL = "{0:D} Points Tested, {1:D} Out of Tolerance";
        protected string IDS_SPCCONTROL_FEATURES_OUT_TOL = "{0:D} Features ({1:D} Points each), {2:D} Out of Tolerance";
        protected string IDS_SPCCONTROL_D = "D";
        protected string IDS_SPCCONTROL_A = "A";
        protected string IDS_SPCCONTROL_R = "R";

        public SPCTargetChartHandler(CoordinateInfo info)
            : base(info)
        {
        }

        /// <summary>
        /// Builds _summaryText line by line: the tolerance line, then nominals (individual math
        /// only), then the centroid header, centroid coordinates with distance and angle, and
        /// finally the point or feature counts.
        /// </summary>
        public override void GetSummary()
        {
            // With no target data the method returns before clearing, so the previous _summaryText
            // is kept.
            if (_math.TargetDataList.Count < 1)
                return;

            _summaryText = null;
            string summaryString = null;
            int units = _math.TargetParams.RegUnits.Value;

            string diameterStr = null;
            if (_math.Weighted)
                diameterStr = IDS_SPCCONTROL_WEIGHT_TPDIAM;
            else
                diameterStr = IDS_SPCCONTROL_TPDIAM;

            string radiusStr = null;
            if (_math.Weighted)
                radiusStr = IDS_SPCCONTROL_WEIGHT_TPRADIUS;
            else
                radiusStr = IDS_SPCCONTROL_TPRADIUS;

            TargetToleranceType tol_type = _math.TargetParams.RegToleranceType.Value;
            switch (tol_type)
            {
                case TargetToleranceType.TruePosition:
                    // Diameter units double the mean tolerance, so a MeanXTol of 0.05 is shown as
                    // 0.1; radius units show it unchanged.
                    if (units == DIAMETER)
                    {
                            summaryString = string.Format(diameterStr + "{0}", DPApplication.GetValueString(_math.MeanXTol * 2.0));
                    }
                    else
                    {
                        summaryString = string.Format(radiusStr + "{0}", DPApplication.GetValueString(_math.MeanXTol));
                    }
                    break;
                case TargetToleranceType.Elliptical:
                    string ellipticalStr = null;
                    if (_math.Weighted)
                        ellipticalStr = IDS_SPCCONTROL_AVE_ELLIPTICAL_TOL;
                    else
                        ellipticalStr = IDS_SPCCONTROL_ELLIPTICAL_TOL;
                    ellipticalStr += "{0} = {1}, {2} = {3}";
                    summaryString = string.Format(ellipticalStr, _math.ValMap[0], DPApplication.GetValueString(_math.MeanXTol),
                        _math.ValMap[1], DPApplication.GetValueString(_math.MeanYTol));
                    break;
                case TargetToleranceType.Rectangular:
                    string rectStr = null;
                    if (_math.Weighted)
                        rectStr = IDS_SPCCONTROL_AVE_RECT_TOL;
                    else
                        rectStr = IDS_SPCCONTROL_RECT_TOL;
                    rectStr += " {0} = {1}, {2} = {3}";
                    summaryString = string.Format(rectStr, _math.ValMap[0], DPApplication.GetValueString(_math.MeanXTol), _math.ValMap[1],
                        DPApplication.GetValueString(_math.MeanYTol));
                    break;

            }
            _summaryText = new string(summaryString.ToCharArray());
            // The first point's nominals stand for the whole set in the nominal and centroid
            // lines.
            SPCTargetData data1 = _math.TargetDataList[0];
            if (_math is SPCTargetIndividualMath)
            {
                summaryString = string.Format("Nominal {0}={1} {2}={3}", _math.ValMap[0], DPApplication.GetValueString(data1._nominal[0]),
                    _math.ValMap[1], DPApplication.GetValueString(data1._nominal[1]));
                _summaryText += "\n" + new string(summaryString.ToCharArray());
            }
            //Centroid/Weighted Centroid
            if (_math.Weighted)
                summaryString = IDS_SPCCONTROL_WEIGHTED_CENTROID;
            else
                summaryString = IDS_SPCCONTROL_CENTROID;
            _summaryText += "\n" + new string(summaryString.ToCharArray());
            // The centroid is held in tolerance units, so it is scaled by the mean tolerance and
            // shifted by the nominal. For example, XCentroid 0.4 with MeanXTol 0.05 and nominal 10
            // gives 10.02. Diameter units also double the distance.
            if (units == DIAMETER)
                summaryString = string.Format(" {0}={1}, {2}={3}, {4}={5}, {6}={7}", _math.ValMap[0], DPApplication.GetValueString(_math.MeanXTol * _math.XCentroid + data1._nominal[0]), _math.ValMap[1],
                    DPApplication.GetValueString(_math.MeanYTol * _math.YCentroid + data1._nominal[1]), IDS_SPCCONTROL_D, DPApplication.GetValueString(_math.Distance * 2.0), IDS_SPCCONTROL_A, DPApplication.GetValueString(_math.Angle));
            else
                summaryString = string.Format(" {0}={1}, {2}={3}, {4}={5}, {6}={7}", _math.ValMap[0], DPApplication.GetValueString(_math.MeanXTol * _math.XCentroid + data1._nominal[0]), _math.ValMap[1],
                    DPApplication.GetValueString(_math.MeanYTol * _math.YCentroid + data1._nominal[1]), IDS_SPCCONTROL_R, DPApplication.GetValueString(_math.Distance), IDS_SPCCONTROL_A, DPApplication.GetValueString(_math.Angle));
            _summaryText += "\n" + new string(summaryString.ToCharArray());

            // Individual charts report points tested. Group charts report features, with the
            // transaction count as the points per feature.
            if (_math is SPCTargetIndividualMath)
                summaryString = string.Format(IDS_SPCCONTROL_TESTED_OUT_TOL, _math.TargetDataList.Count, _math.OutTol);
            else
                summaryString = string.Format(IDS_SPCCONTROL_FEATURES_OUT_TOL, _math.TargetDataList.Count, _math.ChartData.TransactionList.Count, _math.OutTol);
            _summaryText += "\n" + new string(summaryString.ToCharArray());
        }

        /// <summary>
        /// Lists the actual coordinates of the points, numbered from 1, under a header naming both
        /// axes and either the trace name or FEATURE.
        /// </summary>
        public override void GetCollection()
        {
            _collectionText = null;
            uint i = 1;

            foreach (SPCTargetData data in _math.TargetDataList)
            {
                // With the BadOnly display range only out-of-tolerance points are listed; any
                // other range lists every point.
                if (!data._inTol || _chartData.Parameters.TargetChartParams.RegDisplayRange.Value != TargetDisplayRange.BadOnly)
                {
                    // The header is written once, just before the first listed point. If no point
                    // qualifies, _collectionText stays null.
                    if (_collectionText == null)//first draw headers
                    {
                        string obsTrans = null;
                        if (_math is SPCTargetIndividualMath)
                        {
                            obsTrans = _math.TargetParams.RegTraceName.Value;
                        }
                        else if (_math is SPCTargetGroupMath)
                        {
                            obsTrans = "FEATURE";
                        }
                        _collectionText = string.Format("       {0}      {1}    {2}", _math.ValMap[0], _math.ValMap[1], obsTrans);
                    }
                    string valueStr = null;
                    // Each line shows nominal plus deviation per axis. The counter advances only
                    // for listed points, so numbering has no gaps.
                    valueStr = string.Format(" {0}: {1:f3} {2:f3} {3}", i++, DPApplication.GetValueString(data._nominal[0] + data._value[0]), DPApplication.GetValueString(data._nominal[1] + data._value[1]),
                        data._label);

                    _collectionText += "\n" + valueStr;
                }
            }
        }

        /// <summary>
        /// Makes one SPCChartData per variable, in VariableList order. Each pairs that variable's
        /// values with the shared transaction list and the same parameters.
        /// </summary>
        protected List<SPCChartData> GetDataList()
        {
            List<SPCChartData> list = new List<SPCChartData>();
            for (int i = 0; i < _chartData.VariableList.Count; i++)
            {
                SPCChartData obs = new SPCChartData(this._chartData.Parameters);
                obs.SetData(_chartData.VariableList[i].ToList(), _chartData.TransactionList);
                list.Add(obs);
            }
            return list;
        }
        protected override void AddChart()
        {
            // With no target data nothing is drawn and the coordinate info is left uncleared.
            if (_math.TargetDataList.Count == 0)
                return;
            _coordinateInfoObj.Clear();

            SPCTargetData observation = null;
            int numRings = _math.TargetParams.RegNumRings.Value;

            // A ring count of 0 means automatic: the count becomes the largest truncated |value /
            // tolerance| plus one over both axes of all points. For example, value 0.23 with
            // tolerance 0.1 truncates to 2, giving 3 rings.
            if (numRings == 0)
            {
                int current = 0;
                for (int k = 0; k < _math.TargetDataList.Count; k++)
                {
                    observation = _math.TargetDataList[k];
                    current = Math.Abs((int)(observation._value[0] / observation._tolerance[0])) + 1;
                    if (current > numRings)
                        numRings = current;

                    current = Math.Abs((int)(observation._value[1] / observation._tolerance[1])) + 1;
                    if (current > numRings)
                        numRings = current;
                }
            }
            // The first point's tolerances set the scale for the whole chart; each span starts at
            // twice the rings times the tolerance.
            observation = _math.TargetDataList[0];
            double radius1 = 2 * numRings * observation._tolerance[0];
            double radius2 = 2 * numRings * observation._tolerance[1];

            // Stretches one span so units per pixel match on both axes and circles stay round. For
            // example, spans of 0.6 and 0.4 in an 800x400 area give radius2 = 0.6 * 400 / 800 =
            // 0.3.
            if (radius1 < radius2)
                radius1 = radius2 * (double)_szGeneral.Width / (double)_szGeneral.Height;
            else if (radius1 > radius2)
                radius2 = radius1 * (double)_szGeneral.Height / (double)_szGeneral.Width;
            else
            {
                if (_szGeneral.Width < _szGeneral.Height)
                    radius2 = radius1 * (double)_szGeneral.Height / (double)_szGeneral.Width;
                else if (_szGeneral.Width > _szGeneral.Height)
                    radius1 = radius2 * (double)_szGeneral.Width / (double)_szGeneral.Height;
            }
            // Converts both spans back into tolerance units to match the plotted values.
            radius1 /= observation._tolerance[0];
            radius2 /= observation._tolerance[1];

            // The top and left edges sit on the outer ring, and the extra span from aspect
            // matching extends right and down. For example, 3 rings with spans 6 and 8 give X from
            // -3 to 3 and Y from -5 to 3.
            FSet(-numRings, radius1 - numRings, -(radius2 - numRings), numRings);

            // Nominal axes cross at the origin. Only the first carries the NOM label, so the
            // legend shows one entry.
            DrawLine("NOM", ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegColor.Value, false,
                ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegThickness.Value, 0, numRings, 0, - numRings);
            DrawLine(null, ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegColor.Value, false,
                ChartGlobalParameters.Current.LineParams.NominalLineInfo.RegThickness.Value, numRings, 0, -numRings, 0);
            int i, j;
            // Round tolerances get a solid grid line at every whole ring and a circle per ring.
            // Ring 1 uses the good color as the tolerance boundary; the outer rings use the
            // out-of-tolerance color.
            if (_math.TargetParams.RegToleranceType.Value != TargetToleranceType.Rectangular)
            {
                for (i = 1; i <= numRings; i++)
                {
                    DrawLine(null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, false,
                        ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, i, numRings, i, -numRings);
                    DrawLine(null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, false,
                        ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, -i, numRings, -i, -numRings);
                    DrawLine(null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, false,
                        ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, numRings, i, -numRings, i);
                    DrawLine(null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, false,
                        ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, numRings, -i, -numRings, -i);

                    if (i == 1)
                        DrawEllipse(false, ColorGood, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, 0, 0, 1, 1);
                    else
                        DrawEllipse(false, ColorOutOfTolerance, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, 0, 0, i, i);                    
                }
            }
            else
            {
                // Rectangular tolerance draws a solid good-colored box from -1 to 1 as the
                // tolerance zone, then a dashed grid at every whole ring.
                DrawLine(null, ColorGood, false,
                    ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, 1, 1, 1, -1);
                DrawLine(null, ColorGood, false,
                    ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, -1, 1, -1, -1);
                DrawLine(null, ColorGood, false,
                    ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, 1, 1, -1, 1);
                DrawLine(null, ColorGood, false,
                    ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, 1, -1, -1, -1);
                for (j = 1; j <= numRings; j++)
                {
                    DrawLine(null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, true,
                        ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, j, numRings, j, -numRings);
                    DrawLine(null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, true,
                        ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, -j, numRings, -j, -numRings);
                    DrawLine(null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, true,
                        ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, numRings, j, -numRings, j);
                    DrawLine(null, ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegColor.Value, true,
                        ChartGlobalParameters.Current.LineParams.SigmaLineInfo.RegThickness.Value, numRings, -j, -numRings, -j);
                }
            }
            ChartPrimitive pointList = new ChartPrimitive();
            pointList.ShowInLegend = false;
            pointList.IsSuccessive = false;
            uint idx = 1;
            for (i = 0; i < _math.TargetDataList.Count; i++)
            {
                observation = _math.TargetDataList[i];

                // Points are normalized by their own tolerances and clamped to the outermost ring,
                // so far-out points sit on the chart edge. Their tooltip text still shows actual
                // nominal plus deviation.
                double obsval0 = observation._value[0] / observation._tolerance[0];
                double obsval1 = observation._value[1] / observation._tolerance[1];

                if (obsval0 > numRings)
                    obsval0 = numRings;
                else if (obsval0 < -numRings)
                    obsval0 = -numRings;

                if (obsval1 > numRings)
                    obsval1 = numRings;
                else if (obsval1 < -numRings)
                    obsval1 = -numRings;

                // ValMult is applied per axis after clamping.
                obsval0 *= _math.ValMult[0];
                obsval1 *= _math.ValMult[1];

                Color color;
                if (observation._inTol)
                    color = ColorGood;
                else
                    color = ColorOutOfTolerance;

                double x = ValueToPixel(obsval0, _szGeneral.Width, _xMin, _xMax);
                double y = ValueToPixel(obsval1, _szGeneral.Height, _yMin, _yMax);
                ChartPoint p = new ChartPoint(new Point(x, y), ChartPoint.MarkerTypes.CIRCLE, color, obsval0, obsval1, DPApplication.GetValueString(observation._nominal[0] + observation._value[0]), 
                    DPApplication.GetValueString(observation._nominal[1] + observation._value[1]), null);
                // Out-of-tolerance points are drawn as numbers 1, 2, … in list order. Under
                // BadOnly these match GetCollection's numbering, since that list then holds only
                // out-of-tolerance points in the same order.
                if (!observation._inTol)
                {
                    p.PtMarkerType = ChartPoint.MarkerTypes.CHAR;
                    p.TextOnPoint = (idx++).ToString();
                }
                pointList.AddNode(p);
            }
            _primitiveList.Add(pointList);
            // The centroid is scaled by ValMult and clamped like the points, then drawn as a
            // dashed black crosshair with an orange-red cross marker.
            double xCenter = _math.ValMult[0] * _math.XCentroid;
            double yCenter = _math.ValMult[1] * _math.YCentroid;
            if (yCenter > numRings)
                yCenter = numRings;
            if (yCenter < -numRings)
                yCenter = -numRings;
            if (xCenter > numRings)
                xCenter = numRings;
            if (xCenter < -numRings)
                xCenter = -numRings;
            DrawLine(null, Colors.Black, true,
                  ChartGlobalParameters.Current.LineParams.MeanLineInfo.RegThickness.Value, numRings, yCenter, -numRings, yCenter);
            DrawLine(null, Colors.Black, true,
                ChartGlobalParameters.Current.LineParams.MeanLineInfo.RegThickness.Value, xCenter, numRings, xCenter, -numRings);

            ChartPrimitive point = new ChartPrimitive();
            point.ShowInLegend = false;
            point.IsSuccessive = false;
            double x2 = ValueToPixel(xCenter, _szGeneral.Width, _xMin, _xMax);
            double y2 = ValueToPixel(yCenter, _szGeneral.Height, _yMin, _yMax);
            point.AddNode(new ChartPoint(new Point(x2, y2), ChartPoint.MarkerTypes.CENTERCROSS, Colors.OrangeRed, xCenter,  yCenter,  null,  null,  null));
            _primitiveList.Add(point);

            // Axis label angles come from separate settings for individual and group target
            // charts.
            if (_math is SPCTargetIndividualMath)
            {
                _coordinateInfoObj.XAxisLabelAngle = _chartData.Parameters.LabelAngleParams.XLabelAngel_TargetIndChart;
                _coordinateInfoObj.YAxisLabelAngle = _chartData.Parameters.LabelAngleParams.YLabelAngel_TargetIndChart;
            }
            else
            {
                _coordinateInfoObj.XAxisLabelAngle = _chartData.Parameters.LabelAngleParams.XLabelAngel_TargetGroupChart;
                _coordinateInfoObj.YAxisLabelAngle = _chartData.Parameters.LabelAngleParams.YLabelAngel_TargetGroupChart;
            }
        }

        /// <summary>
        /// Must run before any drawing helper, since every pixel conversion reads these four
        /// bounds.
        /// </summary>
        private void FSet(double minX, double maxX, double minY, double maxY)
        {
            _xMin = minX;
            _xMax = maxX;
            _yMin = minY;
            _yMax = maxY;
        }

        /// <summary>
        /// Each radius is the pixel distance between the mapped center and the mapped point (xR,
        /// yR). This lets each axis follow its own scale, so center 0,0 with radius i, i traces
        /// ring i.
        /// </summary>
        private void DrawEllipse(bool isLegendShow, Color color, double thickness, double xCenter, double yCenter, double xR, double yR)
        {
            ChartPrimitive primitive = new ChartPrimitive();
            primitive.IsEllipse = true;
            primitive.ShowInLegend = isLegendShow;
            primitive.Color = color;
            primitive.Thickness = thickness;

            double x1, yTemp1;
            double x2, yTemp2;
            x1 = ValueToPixel(xCenter, _szGeneral.Width, _xMin, _xMax);
            yTemp1 = ValueToPixel(yCenter, _szGeneral.Height, _yMin, _yMax);
            x2 = ValueToPixel(xR, _szGeneral.Width, _xMin, _xMax);
            yTemp2 = ValueToPixel(yR, _szGeneral.Height, _yMin, _yMax);
            primitive.EllipseCenterPoint = new Point(x1, yTemp1);
            primitive.EllipseR1 = Math.Abs(x2 - x1);
            primitive.EllipseR2 = Math.Abs(yTemp2 - yTemp1);
            _primitiveList.Add(primitive);
        }

        /// <summary>
        /// Builds a two-node line primitive with invisible end markers. It appears in the legend
        /// only when a non-empty label is given.
        /// </summary>
        private void DrawLine(string label, Color lineColor, bool dashed, 
            double thickness, double x1, double y1, double x2, double y2)
        {
            ChartPrimitive lineList = new ChartPrimitive();
            lineList.Label = label;
            lineList.ShowInLegend = !string.IsNullOrEmpty(label);
            lineList.Color = lineColor;
            lineList.Dashed = dashed;
            lineList.Thickness = thickness;
            double xValue = ValueToPixel(x1, _szGeneral.Width, _xMin, _xMax);
            double yValue = ValueToPixel(y1, _szGeneral.Height, _yMin, _yMax);
            lineList.AddNode(new ChartPoint(new Point(xValue,yValue), ChartPoint.MarkerTypes.NONE, Colors.Transparent, x1, y1, null, null, null));
            xValue = ValueToPixel(x2, _szGeneral.Width, _xMin, _xMax);
            yValue = ValueToPixel(y2, _szGeneral.Height, _yMin, _yMax);
            lineList.AddNode(new ChartPoint(new Point(xValue, yValue), ChartPoint.MarkerTypes.NONE, Colors.Transparent, x2, y2, null, null, null));
            _primitiveList.Add(lineList);
        }
    }
    #endregion

    #region ***************************          Target Chart Group         ************************************
    public class SPCTargetGroupChartHandler : SPCTargetChartHandler
    {
        public SPCTargetGroupChartHandler(CoordinateInfo info) : base(info)
        {
        }

        /// <summary>
        /// Builds per-variable chart data, keeps it in _listChartData, and creates group math from
        /// it with the target chart parameters. The method returns false exactly when Compute
        /// fails, leaving the failed math object in _math.
        /// </summary>
        protected override bool GetParameters()
        {
            _listChartData = this.GetDataList();
            _math = new SPCTargetGroupMath(_listChartData, this._chartData.Parameters.TargetChartParams);
            if (!_math.Compute())
                return false;

            return true;
        }
    }

    #endregion
}
