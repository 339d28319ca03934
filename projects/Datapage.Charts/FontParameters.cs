/*
 * Holds chart font settings as a group of registry values under an owning DPRegister: a font
 * family that defaults to Tahoma and a minimum font size that defaults to 9.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using Microsoft.Win32;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class FontParameters : DPRegister
    {
        #region Constructors

        public FontParameters()
        {
            Initialize();
        }

        public FontParameters(DPRegister owner, String key)
            : base(owner, key)
        {
            Initialize();
        }

        /// <summary>
        /// Both constructors call this so the owned and the standalone instance expose the same two
        /// entries in the inherited Values collection; each field is assigned inside the Add call,
        /// so field and collection refer to the same object.
        /// </summary>
        private void Initialize()
        {            
            Values.Add(_regFontFamily = new RegistryValue<System.Windows.Media.FontFamily>(this, "FontFamily", new System.Windows.Media.FontFamily("Tahoma")));            
            Values.Add(_regMinFontSize = new RegistryValue<double>(this, "MinFontSize", 9));            
        }

        #endregion Constructors

        #region Properties

        #region Customized Fonts
        RegistryValue<System.Windows.Media.FontFamily> _regFontFamily;
        RegistryValue<System.Windows.Media.FontFamily> RegFontFamily
        {
            get
            {
                return _regFontFamily;
            }
        }               

        RegistryValue<Double> _regMinFontSize;
        /// <summary>
        /// Only the minimum size has a public accessor; the font family accessor has no modifier
        /// and is private to this class.
        /// </summary>
        public RegistryValue<Double> RegMinFontSize
        {
            get
            {
                return _regMinFontSize;
            }
        }

        #endregion Customized Fonts

        #endregion Properties
    }
}
