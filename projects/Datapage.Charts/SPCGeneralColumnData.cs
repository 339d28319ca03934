/*
 * Holds the data for one bar of a column chart: a list of sections, each with a value, a color and
 * an optional label, plus a bar label and an angle. A stacked bar is described by several sections
 * and a simple bar by one. The bar's height is the sum of its section values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCGeneralColumnData
    {
        /// <summary>
        /// The list is never null. The constructors append only non-null input, and SectionList
        /// returns this same list, so sections a caller adds there count toward SumOfSectionValue.
        /// </summary>
        private List<SPCColumnSection> _sectionList = new List<SPCColumnSection>();
        private string _label = "";
        private double _angle;

        public SPCGeneralColumnData()
        {
        }

        //use to draw a stacked bar with two or more sections
        public SPCGeneralColumnData(List<SPCColumnSection> sections, string label)
        {
            if (sections != null)
                _sectionList.AddRange (sections);
            _label = label;
        }

        //use to draw a simple bar
        public SPCGeneralColumnData(SPCColumnSection section, string label)
        {
            if (section != null)
                _sectionList.Add(section);
            // A null label keeps the initial empty string here, while the list constructor stores
            // a null label as given.
            if (label != null)
                _label = new string(label.ToCharArray());
        }

        #region ************  SPCGeneralColumnData Property ************
        public double SumOfSectionValue
        {
            get
            {
                // An empty section list gives 0, because Sum over no elements returns 0.
                return _sectionList.Sum(p => p.Value);
            }
        }

        public List<SPCColumnSection> SectionList
        {
            get { return _sectionList; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public double Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }
        #endregion
    }

    public class SPCColumnSection
    {
        double _value;
        string _label = null;
        System.Windows.Media.Color _color = System.Windows.Media.Colors.LightSkyBlue;

        public SPCColumnSection(double value, System.Windows.Media.Color color, string label = null)
        {
            _value = value;
            _color = color;
            _label = label;
        }

        public SPCColumnSection(double value, System.Windows.Media.Brush brush, string label = null)
        {
            _value = value;
            // The brush must be a SolidColorBrush. Its Color is a struct, so later changes to the
            // brush do not reach this section.
            _color = (brush as System.Windows.Media.SolidColorBrush).Color;
            _label = label;
        }

        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public System.Windows.Media.Color Color
        {
            get { return _color; }
            set { _color = value; }
        }
    }
}
