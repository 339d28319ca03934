using System.Windows.Media;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// Defines a point in Line charts.
    /// </summary>
    public class LinePoint
    {

        /// <summary>
        /// Initializes a new instance of the LinePoint class
        /// </summary>
        /// <param name="value">value of the instance</param>
        /// <param name="label">x label of the instance</param>
        public LinePoint(double value, string label = null)
        {
            Value = value;
            // The label defaults to null, which leaves the point without an x-axis label.
            XAxisLabel = label;
            // New points default to a circle marker in SPCChartsHandler.ColorGood. TipOnLock and
            // TextOnPoint stay null until set.
            MarkerType = ChartPoint.MarkerTypes.CIRCLE;
            Color = SPCChartsHandler.ColorGood;
        }

        /// <summary>
        /// Gets the value of the Line instance.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Gets the color of the Line instance.
        /// </summary>
        public Color Color { get; set; }

        /// <summary>
        /// Gets the X label of the Line instance.
        /// </summary>
        public string XAxisLabel { get; set; }

        /// <summary>
        /// Gets the "on lock" tip of the bar instance.
        /// </summary>
        public string TipOnLock { get; set; }

        /// <summary>
        /// Text on point of the bar instance.
        /// </summary>
        public string TextOnPoint { get; set; }

        /// <summary>
        /// Gets the marker type of the Line instance.
        /// </summary>
        public ChartPoint.MarkerTypes MarkerType { get; set; }
    }
}
