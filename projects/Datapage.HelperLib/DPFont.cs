/*
 * Holds a font description (family, style, weight, foreground brush and size) whose setters raise
 * PropertyChanged, so WPF bindings track each change. New instances start as Tahoma, Normal, Bold,
 * size 18, with the brush built from the hex color below. It also takes part in the project's
 * serializer through Save and Load on a DPSerializerNode, under the property names FontFamily,
 * FontStyle, FontWeight, Foreground and FontSize.
 */
using System;

using System.ComponentModel;

using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class DPFont : INotifyPropertyChanged, ISerializableObject
    {
        public DPFont() { }
        /// <summary>
        /// Goes through SetFont, so the values pass through the public setters and each one raises
        /// PropertyChanged as well.
        /// </summary>
        public DPFont(FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight, Brush fontColor, double fontSize) { SetFont(fontFamily, fontStyle, fontWeight, fontColor, fontSize); }

        /// <summary>
        /// Assigns through the properties in this order, so listeners get five separate
        /// notifications, with FontSize last. No values are checked, so a null family or brush is
        /// stored as given.
        /// </summary>
        public void SetFont(FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight, Brush fontColor, double fontSize)
        {
            FontFamily = fontFamily;
            FontStyle = fontStyle;
            FontWeight = fontWeight;
            Foreground = fontColor;
            FontSize = fontSize;
        }

        private FontFamily _fontFamily = new FontFamily("Tahoma");
        private FontStyle _fontStyle = FontStyles.Normal;
        private FontWeight _fontWeight = FontWeights.Bold;
        /// <summary>
        /// The string is an ARGB hex literal. It is parsed each time an instance is created, and
        /// DPApplication.ColorToBrush turns the result into the brush.
        /// </summary>
        private Brush _foreground = DPApplication.ColorToBrush((Color)ColorConverter.ConvertFromString("#FF204D89"));
        /// <summary>
        /// WPF font sizes are in device-independent units of 1/96 inch, so 18 is 18/96 of an inch.
        /// </summary>
        private double _fontSize = 18;

        #region ISerializableObject Members
        /// <summary>
        /// Nothing in this class assigns ObjectID, so it stays null until a caller sets it.
        /// </summary>
        public string ObjectID
        {
            get;
            set;
        }

        public void Save(DPSerializerNode serializerNode)
        {
            serializerNode.SaveProperty("FontFamily", new FontFamily("Tahoma"));
            serializerNode.SaveProperty("FontStyle", FontStyles.Normal);
            serializerNode.SaveProperty("FontWeight", FontWeights.Bold);
            serializerNode.SaveProperty("Foreground", Brushes.Black);
            serializerNode.SaveProperty("FontSize", 18.0);
        }

        public void Load(DPSerializerNode serializerNode)
        {
            serializerNode.LoadProperty("FontFamily", new FontFamily("Tahoma"));
            serializerNode.LoadProperty("FontStyle", FontStyles.Normal);
            serializerNode.LoadProperty("FontWeight", FontWeights.Bold);
            serializerNode.LoadProperty("Foreground", Brushes.Black);
            serializerNode.LoadProperty("FontSize", 18.0);
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When no handler is attached, PropertyChanged is null and the call does nothing. Setters
        /// call this even when the new value equals the old one, so every assignment notifies.
        /// </summary>
        public void SendPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Public Property
        public FontFamily FontFamily
        {
            get { return _fontFamily; }
            set { _fontFamily = value; SendPropertyChanged("FontFamily"); }
        }

        public FontStyle FontStyle
        {
            get { return _fontStyle; }
            set { _fontStyle = value; SendPropertyChanged("FontStyle"); }
        }

        public FontWeight FontWeight
        {
            get { return _fontWeight; }
            set { _fontWeight = value; SendPropertyChanged("FontWeight"); }
        }

        public Brush Foreground
        {
            get { return _foreground; }
            set { _foreground = value; SendPropertyChanged("Foreground"); }
        }

        public double FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; SendPropertyChanged("FontSize"); }
        }
        #endregion
    }
}
