/*
 * Holds WPF IValueConverter classes for data bindings. Each one turns a bound value into what a
 * control shows and, where it supports it, turns the edited form back into a value. The classes
 * share no state. Several of them format or parse doubles under the current culture, and some pass
 * work to DPApplication or SystemOptions for app-wide formatting and decimal settings. The integer
 * and enum converters compare the bound value with the ConverterParameter and return a boolean.
 * ColorItemToSolidBrushCvt maps brushes to ColorItem objects through the named standard brushes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;


namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Gives readable names for System.Type values, mainly so generic list types do not show their
    /// reflection names.
    /// </summary>
    public sealed class TypeToStringNameConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value, System.Type targetType,
          object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a Type gets an empty string, and so does null.
            System.Type type = value as System.Type;
            if (type != null)
            {
                // For a generic type, Name holds the arity suffix, so List<string> gives "List`1".
                // The branches below replace that with a readable form.
                string name = type.Name;
                // Interfaces fail IsClass, so IList<string> keeps its plain Name.
                if (type.IsClass)
                {
                    // The check is true for List<string> itself and also for any class that
                    // List<string> derives from, such as object. Because this branch comes first,
                    // those types are also named "List<String>".
                    if (type.IsAssignableFrom(typeof(List<string>)))
                    {
                        name = "List<String>";
                    }
                    else if (type.IsAssignableFrom(typeof(List<Int32>)))
                    {
                        name = "List<Int32>";
                    }
                    else if (type.IsAssignableFrom(typeof(List<double>)))
                    {
                        name = "List<Double>";
                    }
                }

                if (String.IsNullOrEmpty(name))
                {
                    return value.ToString();
                }

                return name;
            }

            return String.Empty;
        }

        /// <summary>
        /// Only one-way bindings can use this converter.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType,
          object parameter, System.Globalization.CultureInfo culture)
        {
            // We don't need to this, thus we throw an exception
            throw new Exception("Cant convert back");
        }
        #endregion // IValueConverter Members
    }


    /// <summary>
    /// Picks a text brush that contrasts with a background of the given luminance.
    /// </summary>
    public sealed class LuminanceToBrushCvt : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members
        object System.Windows.Data.IValueConverter.Convert(object o, Type type,
          object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-null value must be a boxed double. An int or a string would make the unboxing
            // cast throw.
            if (o == null) return null;
            //Convert to the color grying point...
            double lum = ((double)o);

            // The cut-off is 0.5. For example, 0.3 gives white text for a dark background, while
            // 0.5 and above gives black.
            if (lum < 0.5)
                return System.Windows.Media.Brushes.White;
            return System.Windows.Media.Brushes.Black;
        }
        object System.Windows.Data.IValueConverter.ConvertBack(object o, Type type,
          object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        #endregion // IValueConverter Members
    }

    /// <summary>
    /// Shows a double with two decimals and parses edited text back into a double.
    /// </summary>
    public sealed class DoubleToStringCvt : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members
        object System.Windows.Data.IValueConverter.Convert(object o, Type type,
          object parameter, System.Globalization.CultureInfo culture)
        {
            // With no format provider, the current culture applies. For example, 3.14159 becomes
            // "3.14", a null value formats as an empty string, and a non-numeric object falls back
            // to its ToString text.
            return String.Format("{0:f2}", o);
        }

        object System.Windows.Data.IValueConverter.ConvertBack(object o, Type type,
          object parameter, System.Globalization.CultureInfo culture)
        {
            string s = (string)o;
            double D;
            // NumberStyles.Any also accepts group separators, currency signs, exponents and
            // parentheses under the current culture. Text that fails to parse yields null.
            if (double.TryParse(s, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out D))
            {
                return D;
            }
            return null;
        }

        #endregion // IValueConverter Members
    }



    /// <summary>
    /// Formats numbers through DPApplication.GetValueString and parses edited text back into a
    /// double.
    /// </summary>
    public sealed class DoubleToStringWithDecimalConvert : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null source gives null, so the target shows nothing.
            if (value == null)
            {
                return null;
            }
            double D;
            // The value goes through its text and is parsed again with the current culture, so
            // numeric types and numeric strings both work. Anything unparsable yields null.
            if (double.TryParse(value.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out D))
            {
                return DPApplication.GetValueString(D);
            }
            return null;
        }

        object System.Windows.Data.IValueConverter.ConvertBack(object o, Type type,
          object parameter, System.Globalization.CultureInfo culture)
        {
            double D;
            // Parses under the current culture that Convert formats with, rather than the culture
            // argument, as DoubleToStringCvt does.
            if (!double.TryParse(o.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out D))
            {
                return null;
            }
            return D;

        }
        #endregion // IValueConverter Members
    }





    /// <summary>
    /// Shows a Thickness as four colon-separated values in the order left, top, right, bottom, each
    /// with two decimals.
    /// </summary>
    public sealed class ThicknessToStringCvt : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members
        object System.Windows.Data.IValueConverter.Convert(object o, Type type,
          object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast requires a Thickness. Any other source type throws here.
            Thickness th = (Thickness)o;
            string lefts = String.Format("{0:f2}", th.Left);
            string tops = String.Format("{0:f2}", th.Top);
            string rights = String.Format("{0:f2}", th.Right);
            string bots = String.Format("{0:f2}", th.Bottom);
            // For example, Thickness(1, 2.5, 0, 4) becomes "1.00:2.50:0.00:4.00".
            return lefts + ":" + tops + ":" + rights + ":" + bots;
        }

        object System.Windows.Data.IValueConverter.ConvertBack(object o, Type type,
          object parameter, System.Globalization.CultureInfo culture)
        {

            string D = (string)o;
            // DPApplication.ToUIThicknessValue does the parsing. The text it receives is whatever
            // the user typed, so it may differ from the format produced above.
            return DPApplication.ToUIThicknessValue(D);
        }

        #endregion // IValueConverter Members
    }





    /// <summary>
    /// Converts between ColorItem objects and the brush they hold, so a brush picker can bind to
    /// either side.
    /// </summary>
    public sealed class ColorItemToSolidBrushCvt : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members
        object System.Windows.Data.IValueConverter.Convert(object o, Type type,
          object parameter, System.Globalization.CultureInfo culture)
        {
            ColorItem ci = (ColorItem)o;
            if (o == null) return null;

            return ci.Brush;
        }
        object System.Windows.Data.IValueConverter.ConvertBack(object o, Type type,
          object parameter, System.Globalization.CultureInfo culture)
        {
            // The reverse step builds a new ColorItem from the selected brush. It looks up the
            // name of a standard brush with the same colour and uses that name as the label.
            SolidColorBrush brSelected = (SolidColorBrush)o;
            ColorItem ci = null;
            String txt = null;

            #region ColorConverter_with_name
            // Get a list of the standard colors.

            Type t = typeof(Brushes);
            // Reflection reads every public static property on Brushes. Only the SolidColorBrush
            // properties are compared.
            foreach (System.Reflection.PropertyInfo pinfo in t.GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public))
            {
                // Check if this property can return a Color value.

                if (pinfo.PropertyType == typeof(SolidColorBrush))
                {

                    // Get the color property value.

                    SolidColorBrush color = (SolidColorBrush)pinfo.GetValue(null, null);
                    // SolidColorBrush.ToString gives the colour's hex ARGB text, so two brushes
                    // match when their colours are equal. Several standard names share a colour,
                    // and the first one that reflection returns wins.
                    if (color.ToString() == brSelected.ToString())
                    {
                        string colorname = pinfo.Name;
                        txt = colorname;
                        break;
                    }
                }
            }
            #endregion



            // If no standard brush matches, txt is still null and the ColorItem gets no name.
            ci = new ColorItem(txt, brSelected);

            return ci;
        }

        #endregion // IValueConverter Members
    }




    ///////////////////////////////////////////////////////////////////
    /// <summary>
    /// This converter makes that the ItemSource of the CheckBoxes are 
    ///   assigned with the correct CheckBox List when the user 
    ///   changes the active tab in the ComboBox in the ExpanderLimitWithFlagsNumeric screen.
    /// </summary>
    public sealed class ContentToItemCvt : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members
        object System.Windows.Data.IValueConverter.Convert(object o, Type type,
          object parameter, System.Globalization.CultureInfo culture)
        {
            // Adds "Item" to the bound text to form a name. For example, "Flags" becomes
            // "FlagsItem".
            string sItem = (string)o;
            // Null or empty text is returned as it came in, without the suffix.
            if (String.IsNullOrEmpty(sItem)) return o;
            sItem = sItem + "Item";
            return sItem;
        }
        object System.Windows.Data.IValueConverter.ConvertBack(object o, Type type,
          object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        #endregion // IValueConverter Members
    }

    //////////////////////
    /// <summary>
    /// This is the Converter used in the ExpanderLimitWithFlagsNumeric& ExpanderFlagsOnly user controls,
    ///  It makes the active tab of the tabcontrol to depend on the value in the enum.
    /// </summary>
    public sealed class IntToBooleanConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Returns true when the bound value and the ConverterParameter stand for the same integer,
        /// for example an int 2 against the XAML string "2".
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If both are null they count as a match. This has to come before the ToString calls
            // below.
            if (value == null && parameter == null)
            {
                return true;
            }
            // Two references to the same object also match, for example the same boxed value or
            // the same string.
            if (object.ReferenceEquals(value, parameter))
            {
                return true;
            }


            int valuevalue = 0;
            // A value that is not an Int32 is parsed from its text. Text that does not parse, such
            // as "abc", gives false.
            if (!(value is Int32))
            {
                if (!Int32.TryParse(value.ToString(), out valuevalue))
                {
                    return false;
                }
            }

            int parametervalue = 0;
            if (!(parameter is Int32))
            {
                if (!Int32.TryParse(parameter.ToString(), out parametervalue))
                {
                    return false;
                }
            }


            // An Int32 is used directly. This is why the parse above only runs for other types.
            if (value is Int32)
            {
                valuevalue = (Int32)value;
            }

            if (parameter is Int32)
            {
                parametervalue = (Int32)parameter;
            }


            // The values match only if the integers are equal. For example, 3 against "3" gives
            // true and 3 against "4" gives false.
            return (valuevalue == parametervalue);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion // IValueConverter Members
    }


    /// <summary>
    /// Returns the opposite of IntToBooleanConverter for the same inputs, and returns true where
    /// that converter returns false for unparsable text.
    /// </summary>
    public sealed class IntToBooleanConverterReverse : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null && parameter == null)
            {
                return false;
            }
            if (object.ReferenceEquals(value, parameter))
            {
                return false;
            }


            int valuevalue = 0;
            if (!(value is Int32))
            {
                if (!Int32.TryParse(value.ToString(), out valuevalue))
                {
                    return true;
                }
            }

            int parametervalue = 0;
            if (!(parameter is Int32))
            {
                if (!Int32.TryParse(parameter.ToString(), out parametervalue))
                {
                    return true;
                }
            }


            if (value is Int32)
            {
                valuevalue = (Int32)value;
            }

            if (parameter is Int32)
            {
                parametervalue = (Int32)parameter;
            }


            // For example, 3 against "4" gives true and 3 against "3" gives false.
            return !(valuevalue == parametervalue);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion // IValueConverter Members
    }


    public sealed class EnumToBooleanConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Returns true when the enum value equals the member named by the ConverterParameter. For
        /// example, a value of Mode.B with the parameter "B" gives true.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null && parameter == null)
            {
                return true;
            }
            // Equals also covers an enum value compared with an identical boxed enum parameter.
            if (object.ReferenceEquals(value, parameter) || object.Equals(value, parameter))
            {
                return true;
            }

            // Only enum values reach the parse step. Any other value type throws.
            if (!value.GetType().IsEnum)
            {
                throw new NotSupportedException();
            }

            // IsDefined with a string matches member names only, and the match is case-sensitive.
            // A numeric parameter such as "1", or a name that does not exist, gives false instead
            // of letting Enum.Parse throw.
            if (!Enum.IsDefined(value.GetType(), parameter.ToString()))
            {
                return false;
            }

            return value.Equals(Enum.Parse(value.GetType(), parameter.ToString()));


        }

        /// <summary>
        /// The back direction needs a bool and an enum target. Anything else, including a nullable
        /// enum target, throws.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is Boolean) || !targetType.IsEnum)
            {
                throw new NotSupportedException();
            }
            // Only a checked state writes back, sending the enum member named by the parameter.
            // An unchecked one returns null.
            if ((bool)value)
            {
                return Enum.Parse(targetType, parameter.ToString());
            }
            return null;
        }
        #endregion // IValueConverter Members
    }



   
    /// <summary>
    /// Rounds a number to the register decimal count taken from the system options and parses
    /// edited text back into a double.
    /// </summary>
    public sealed class DecimalConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            double D;
            // The value goes through its text and is parsed again with the current culture, so
            // numeric types and numeric strings are both accepted.
            if (double.TryParse(value.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out D))
            {
                // Math.Round uses banker's rounding by default and needs a digit count from 0 to
                // 15. For example, with 2 decimals, 3.14159 becomes 3.14. The result stays a
                // double, not text.
                return Math.Round(D, SystemOptions.Current.SystemGeneralParams.RegDecimals.Value);
            }
            return "null";
        }

        object System.Windows.Data.IValueConverter.ConvertBack(object o, Type type,
          object parameter, System.Globalization.CultureInfo culture)
        {
            double D;
            // Text that does not parse under the current culture yields null.
            if (!double.TryParse(o.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out D))
            {
                return null;
            }
            return D;

        }
        #endregion // IValueConverter Members
    }

}
