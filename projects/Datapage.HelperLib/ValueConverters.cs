/*
 * Provides WPF binding converters. Two single-value converters flip a boolean, or map one fixed
 * label string to and from a radio button's checked state. Two multi-value converters turn a value
 * with its minimum and maximum into the geometry of a circular arc. The arc pair takes three
 * bindings in the order value, min, max: one decides whether the arc covers half the circle or
 * more, and the other gives the arc's end point on a 20-by-20 circle. Failures in the single-value
 * converters go to ExceptionHandler.ThrowException, and a default is returned if control comes
 * back.
 */
#region Using directives

using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
#endregion // Using directives.

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// A converter from a boolean to its reverse value.
    /// </summary>
    public sealed class BooleanReverseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null input yields false; any other non-boolean input fails the cast below and
                // goes to the catch block.
                if (value == null && !(value is bool))
                    return false;

                bool result = (bool)value;
                return !result;
            }

            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // There is no null check here, so a null or non-boolean value fails the cast and
                // reaches the catch block.
                bool result = (bool)value;
                return !result;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return false;
            }
        }
    }

    /// <summary>
    /// Convert the "CustomLabel" string to boolean type for the radio button.
    /// </summary>
    public sealed class StringToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return false;

                // A non-string value throws here and goes to the catch block instead of yielding
                // false.
                string stringLabel = (string)value;

                // Only an exact, case-sensitive match checks the button; any other string,
                // including an empty one, leaves it unchecked.
                if (stringLabel == "CustomLabel")
                    return true;

                return false;
            }

            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                bool bValue = (bool)value;
                // An unchecked button writes null back to the source rather than another label.
                if (bValue) 
                    return "CustomLabel";
                else 
                    return null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return null;
            }
        }
    }

    /// <summary>
    /// Return whether the arc of the value covers half of the range or more
    /// </summary>
    public sealed class ValueMinMaxToIsLargeArcConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // With fewer than three bindings the arc is treated as small.
            if (values == null || values.Count() < 3)
            {
                return false;
            }

            // A value that is not a boxed double becomes null through the as cast.
            double? value = values[0] as double?;
            double? min = values[1] as double?;
            double? max = values[2] as double?;

            // The lifted comparison is false when any input is null. For min 0 and max 100, value
            // 60 gives 120 >= 100, a large arc, while value 30 gives 60 >= 100, a small one.
            return (((value * 2) >= (max - min)) == true);
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Return the point associated to the angle
    /// </summary>
    public sealed class ValueMinMaxToPointConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Count()<3)
            {
                return null;
            }

            double? value = values[0] as double?;
            double? min = values[1] as double?;
            double? max = values[2] as double?;
            // Equal bounds give 0, which avoids dividing by zero. Otherwise the value is scaled by
            // 360 over the span, so value 25 with min 0 and max 100 gives 90 degrees. A null input
            // makes the angle null.
            double? angle = (min == max) ? 0 : (value / (max - min)) * 360;

            if (angle == null)
            {
                return null;
            }

            // A full 360 degrees would put the end point on the start point, where an arc segment
            // draws nothing, so the angle is pulled just short.
            if (angle == 360 && angle !=null)
            {
                angle = 359.999;
            }

            // Subtracting 90 degrees moves zero to the top of the circle; because screen y points
            // down, angles then run clockwise.
            angle = angle - 90;
            angle *= Math.PI / 180.0;

            // The circle has center (10, 10) and radius 10. An input of 90 degrees becomes 0
            // radians and gives (20, 10), the right edge; 0 degrees gives (10, 0), the top.
            double x = 10 + 10 * Math.Cos((double)angle);
            double y = 10 + 10 * Math.Sin((double)angle);

            return new Point(x, y);

        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
