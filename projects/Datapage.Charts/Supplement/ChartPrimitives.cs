// The drawing primitives the chart handlers build: a primitive is a line, a point series, an
// ellipse or a column series, made of nodes; the chart control draws them (not part of this source).
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>The tolerance zone shapes in the form the target math compares them.</summary>
    public enum ReconciledTargetToleranceType
    {
        Round = TargetToleranceType.TruePosition,
        Elliptical = TargetToleranceType.Elliptical,
        Rectangular = TargetToleranceType.Rectangular
    }

    /// <summary>Which tolerance zone a deviation falls in, and the variables ordered by how often they were out.</summary>
    public static class CalOutTol
    {
        public static int VerifyZoneIndex(double deviation, double upperTol, double lowerTol, int zoneNum)
        {
            return ToleranceColorZones.GetZoneIndex(deviation, upperTol, lowerTol, zoneNum);
        }

        /// <summary>Most out-of-tolerance readings first; ties keep their order.</summary>
        public static List<DBHandler.Variable> SortVariablesByNGCount(IEnumerable<DBHandler.Variable> variables, IEnumerable<DBHandler.Transaction> transactions)
        {
            return variables.OrderByDescending(v => v.GetNogoodCount(transactions)).ToList();
        }
    }

    public abstract class ChartNode
    {
    }

    public class ChartPrimitive
    {
        public List<ChartNode> Nodes { get; } = new List<ChartNode>();
        public string Label { get; set; }
        public Color Color { get; set; } = Colors.Black;
        public Brush BrushFill { get; set; }
        public double Thickness { get; set; } = 1;
        public bool Dashed { get; set; }
        /// <summary>The nodes are joined by lines (false: separate markers).</summary>
        public bool IsSuccessive { get; set; } = true;
        public bool ShowInLegend { get; set; } = true;
        public bool HitTest { get; set; } = true;
        public bool IsEllipse { get; set; }
        public Point EllipseCenterPoint { get; set; }
        public double EllipseR1 { get; set; }
        public double EllipseR2 { get; set; }

        public void AddNode(ChartNode node)
        {
            Nodes.Add(node);
        }
    }

    /// <summary>A point at pixel position Pt standing for the values (XValue, YValue).</summary>
    public class ChartPoint : ChartNode
    {
        public enum MarkerTypes { NONE, CIRCLE, CROSS, XCROSS, CENTERCROSS, DIAMONE, TRIANGLE, UpArrow, DownArrow, CHAR }

        public ChartPoint(Point pt, MarkerTypes markerType = MarkerTypes.NONE, Color color = default(Color),
            double xValue = double.NaN, double yValue = double.NaN, string label = null, string tipOnLock = null, object tag = null)
        {
            Pt = pt;
            PtMarkerType = markerType;
            Color = color;
            XValue = xValue;
            YValue = yValue;
            Label = label;
            TipOnLock = tipOnLock;
            Tag = tag;
        }

        public Point Pt { get; set; }
        public MarkerTypes PtMarkerType { get; set; }
        public Color Color { get; set; }
        public double XValue { get; set; }
        public double YValue { get; set; }
        public string Label { get; set; }
        /// <summary>The tip shown while the point is locked (selected).</summary>
        public string TipOnLock { get; set; }
        public string TextOnPoint { get; set; }
        /// <summary>The reading is excluded from the statistics (drawn greyed).</summary>
        public bool Excluded { get; set; }
        public object Tag { get; set; }
    }

    /// <summary>A block of text (a text matrix) drawn on the chart.</summary>
    public class ChartText : ChartNode
    {
        public ChartText(SPCTextMatrix matrix)
        {
            Matrix = matrix;
        }

        public SPCTextMatrix Matrix { get; private set; }
    }

    /// <summary>One column: sections stacked from the bottom.</summary>
    public class ChartColumn : ChartNode
    {
        public ChartColumn() { }

        public ChartColumn(object tag)
        {
            Tag = tag;
        }

        public object Tag { get; set; }
        public List<ColumnInfo> ColumnInfos { get; } = new List<ColumnInfo>();
        public string Label { get; set; }
        public double Width { get; set; }
        public bool IsApply3DEffect { get; set; } = true;
        public bool IsEnableDoubleClick { get; set; }
        public Orientation TextOrientation { get; set; } = Orientation.Horizontal;

        /// <summary>The sum of the sections' values.</summary>
        public double AccumulatedYValue
        {
            get { return ColumnInfos.Where(c => !double.IsNaN(c.YValue)).Sum(c => c.YValue); }
        }

        public void AddData(ColumnInfo info)
        {
            ColumnInfos.Add(info);
        }
    }

    /// <summary>A section of a column: its top at Pt, Height pixels high.</summary>
    public class ColumnInfo
    {
        public Point Pt { get; set; }
        public double Height { get; set; }
        public Color Color { get; set; }
        public double XValue { get; set; } = double.NaN;
        public double YValue { get; set; } = double.NaN;
        public string TipOnLock { get; set; }
        public string TextOnColumn { get; set; }

        public void SetData(Point pt, double height, Color color, double xValue, double yValue, string tipOnLock = null)
        {
            Pt = pt;
            Height = height;
            Color = color;
            XValue = xValue;
            YValue = yValue;
            TipOnLock = tipOnLock;
        }
    }
}
