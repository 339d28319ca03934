/*
 * Holds small chart helpers: parameter objects describing path segments by their end point, and a
 * fixed palette that hands out colors by index. The segment types share EndPoint through their
 * common base, so code can read the end point without knowing which kind of segment it has. The
 * arc variant adds the size, rotation, large-arc flag and sweep direction. ColorSet fills its
 * palette once, in the static constructor, before any GetColor call.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using System.Windows.Controls;
using Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    #region PathHandlers

    /// <summary>
    /// Base for segment descriptions; the end point is the only part that every kind has.
    /// </summary>
    public class PathGeometryParams
    {
        public PathGeometryParams(Point endPoint)
        {
            EndPoint = endPoint;
        }

        public Point EndPoint { get; set; }
    }

    public class LineSegmentParams : PathGeometryParams
    {
        public LineSegmentParams(Point endPoint) :
            base(endPoint)
        { }
    }

    /// <summary>
    /// Arc description whose extra fields mirror the properties of a WPF ArcSegment.
    /// </summary>
    public class ArcSegmentParams : PathGeometryParams
    {
        public ArcSegmentParams(Size size, double rotationAngle,bool isLargeArc,SweepDirection sweepDirection, Point endPoint) :
            base(endPoint)
        {
            Size = size;
            RotationAngle = rotationAngle;
            IsLargeArc = isLargeArc;
            SweepDirection = sweepDirection;
        }

        public Size Size { get; set; }
        public double RotationAngle { get; set; }
        public bool IsLargeArc { get; set; }
        public SweepDirection SweepDirection { get; set; }
    }
    #endregion


    #region ColorSet
    public class ColorSet
    {
        /// <summary>
        /// Shared by all callers. The order of the Add calls fixes which index gets which color.
        /// </summary>
        static List<Color> colors;

        static ColorSet()
        {
            colors = new List<Color>();

            colors.Add(Colors.DarkBlue);
            colors.Add(Colors.Orange);
            colors.Add(Colors.Red);
            colors.Add(Colors.LightGreen);
            colors.Add(Colors.Brown);
            colors.Add(Colors.LightSkyBlue);
            colors.Add(Colors.BlueViolet);
            colors.Add(Colors.Coral);
            colors.Add(Colors.GreenYellow);
            colors.Add(Colors.Pink);
            colors.Add(Colors.BurlyWood);
            colors.Add(Colors.CadetBlue);
            colors.Add(Colors.Chartreuse);
            colors.Add(Colors.Chocolate);
            colors.Add(Colors.CornflowerBlue);
            colors.Add(Colors.Cornsilk);
            colors.Add(Colors.Crimson);
            colors.Add(Colors.DarkCyan);
            colors.Add(Colors.DarkGoldenrod);
            colors.Add(Colors.DarkGray);
            colors.Add(Colors.DarkGreen);
            colors.Add(Colors.DarkKhaki);
            colors.Add(Colors.DarkMagenta);
            colors.Add(Colors.DarkOliveGreen);
            colors.Add(Colors.DarkOrange);
            colors.Add(Colors.DarkOrchid);
            colors.Add(Colors.DarkRed);
            colors.Add(Colors.DarkSalmon);
            colors.Add(Colors.DarkSeaGreen);
            colors.Add(Colors.DarkSlateBlue);
            colors.Add(Colors.DarkSlateGray);
            colors.Add(Colors.DarkTurquoise);
            colors.Add(Colors.DarkViolet);
            colors.Add(Colors.DeepPink);
            colors.Add(Colors.DeepSkyBlue);
            colors.Add(Colors.DimGray);
            colors.Add(Colors.DodgerBlue);
            colors.Add(Colors.Firebrick);
            colors.Add(Colors.Gold);
        }

        /// <summary>
        /// Wraps the index with modulo, so indexes past the end cycle back. With the 39 colors,
        /// index 39 gives DarkBlue again and 40 gives Orange. A negative index leaves a negative
        /// remainder and throws.
        /// </summary>
        public static Color GetColor(int itemIndex)
        {
            return colors[itemIndex % colors.Count];
        }
    }
    #endregion
}
