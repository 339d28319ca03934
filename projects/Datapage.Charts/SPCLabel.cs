/*
 * Describes one chart label (its text, position, rotation angle and which canvas hosts it) and
 * saves and loads itself through a serializer node. Only Text and Position are written and read;
 * Angle and Host keep whatever the object already holds.
 */
using System;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCLabel : ISerializableObject
    {
        #region Public Enums

        /// <summary>
        /// Indicate which canvas the label belongs to
        /// </summary>
        public enum LabelHost
        {
            SingleCanvas,
            SplitedUpperCanvas,
            SplitedLowerCanvas,
            /// <summary>
            /// These aliases share values with the split-canvas members, so UpperHalf, UPPERHALF
            /// and SplitedUpperCanvas compare equal, as do the three lower-half names.
            /// </summary>
            UpperHalf = SplitedUpperCanvas,
            UPPERHALF = SplitedUpperCanvas,
            LowerHalf = SplitedLowerCanvas,
            LOWERHALF = SplitedLowerCanvas
        }

        #endregion

        #region Properties

        public String Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public Double Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public Double Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        public LabelHost Host
        {
            get { return _host; }
            set { _host = value; }
        }
        #endregion

        #region Member variables

        private String _text;
        private Double _position;
        /// <summary>
        /// NaN marks an angle that has not been set.
        /// </summary>
        private Double _angle = Double.NaN;
        private LabelHost _host;
        #endregion

        #region Public methods
        public SPCLabel()
        {
        }

        public SPCLabel(String label, Double position)
        {
            _text = label;
            _position = position;
        }
        #endregion

        #region ISerializableObject Members

        public String ObjectID
        {
            get;
            set;
        }

        public void Save(DPSerializerNode serializerNode)
        {
            serializerNode.SaveData_String("Text", Text, "");
            serializerNode.SaveData_Double("Position", Position, Double.NaN);
        }

        public void Load(DPSerializerNode serializerNode)
        {
            // A missing entry gives empty Text and a NaN Position, whereas a label built with the
            // parameterless constructor starts at Position 0.
            Text = serializerNode.LoadData_String("Text", "");
            Position = serializerNode.LoadData_Double("Position", Double.NaN);
        }

        #endregion
    }
}
