/*
 * Converts numeric text between the current culture's number format and the invariant culture's,
 * including values that carry a unit-of-measure suffix, and offers helpers that split such text
 * apart or check its digit grouping. The two To...Culture_NumberFormat methods choose a path from
 * the scope string. Unit-list values are first cut into number and unit by SplitUoM, then the raw
 * number text goes through FormatNumber, which moves group and decimal separators from the source
 * NumberFormatInfo to the target one, and the unit is re-attached after a space.
 * SplitQueryCriteria and the ValidateNumberGrouping overloads stand alone. Every member is static
 * and keeps no state, reading culture settings afresh on each call.
 */
#region Imports
using System;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Data.SqlClient;
using C1.C1Zip;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using System.Globalization;
using SPF.Utilities;
#endregion

namespace SPF
{
    public class NumberFormat
    {
        public static NumberFormatInfo InvariantCulture_NumberFormat
        {
            get { return CultureInfo.InvariantCulture.NumberFormat; }
        }
        /// <summary>
        /// Reads CultureInfo.CurrentCulture on each access, so it follows the current thread's
        /// culture at call time rather than a cached value.
        /// </summary>
        public static NumberFormatInfo CurrentCulture_NumberFormat
        {
            get { return CultureInfo.CurrentCulture.NumberFormat; }
        }

        /// <summary>
        /// The default style set, with thousands separators allowed; the same as calling
        /// get_NumberStyles().
        /// </summary>
        public static NumberStyles NumberStyles => get_NumberStyles();

        public static NumberStyles get_NumberStyles(bool pblnAllowThousands = true)
        {
            // Signs may lead or trail, and a decimal point and an exponent are allowed; leading or
            // trailing whitespace, currency symbols and parentheses are not, so text such as ' 12'
            // or '(5)' fails to parse with these styles.
            var result = NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent;

            if (pblnAllowThousands == false)
                return result;
            else
            {
                return result | NumberStyles.AllowThousands;
            }
        }

        /// <summary>
        /// Turns text written in the current culture into invariant-culture text. The scope is
        /// compared after ToUpper, so it must not be null. UOMLISTTYPE, DOUBLE and DOUBLETYPE take
        /// the decimal path, INTEGER and INTTYPE take the integer path, and any other scope yields
        /// string.Empty. Example, with a current culture using '.' for groups and ',' for decimals:
        /// if the number in '1.234,5 kg' parses under UOMLISTTYPE, the result is '1,234.5 kg'.
        /// </summary>
        public static string ToInvariantCulture_NumberFormat(string pstrValue,
                                                                 string pstrScopedBy,
                                                                 bool pblnIncludeThousandSeparator)
        {
            string result = string.Empty;
            double dblNumber;
            string strNumberPart, strOutNumberPart, strUoMPart;
            bool blnSplited;
            if (((pstrScopedBy.ToUpper() ?? "") == ("UOMLISTTYPE" ?? "")) || ((pstrScopedBy.ToUpper() ?? "") == ("DOUBLE" ?? "")) || ((pstrScopedBy.ToUpper() ?? "") == ("DOUBLETYPE" ?? "")))
            {
                dblNumber = 0;
                strNumberPart = pstrValue;
                // Starts as the whole value, so the DOUBLE scopes, which skip splitting, format
                // the full text.
                strOutNumberPart = pstrValue;
                strUoMPart = "";
                if ((pstrScopedBy.ToUpper() ?? "") == ("UOMLISTTYPE" ?? ""))
                {
                    blnSplited = false;
                    // Parses with the current culture. On success, strOutNumberPart receives the
                    // raw text before the unit, so FormatNumber sees the text as typed rather than
                    // a re-rendered double.
                    blnSplited = SplitUoM(pstrValue, ref strNumberPart, ref strUoMPart, get_NumberStyles(pblnIncludeThousandSeparator), CultureInfo.CurrentCulture, ref strOutNumberPart);
                    // Text in which no number could be parsed is returned unchanged instead of
                    // being formatted.
                    if (!blnSplited)
                    {
                        result = pstrValue;
                        return result;
                    }
                }

                // The unit is re-attached after a single space, whichever delimiter (space or '~')
                // separated it in the input.
                if (!string.IsNullOrEmpty(strUoMPart))
                    result = FormatNumber(CurrentCulture_NumberFormat, InvariantCulture_NumberFormat, strOutNumberPart, pstrScopedBy, pblnIncludeThousandSeparator) + " " + strUoMPart;
                else
                {
                    result = FormatNumber(CurrentCulture_NumberFormat, InvariantCulture_NumberFormat, strOutNumberPart, pstrScopedBy, pblnIncludeThousandSeparator);
                }

            }
            else if (((pstrScopedBy.ToUpper() ?? "") == ("INTEGER" ?? "")) || ((pstrScopedBy.ToUpper() ?? "") == ("INTTYPE" ?? "")))
                result = FormatNumber(CurrentCulture_NumberFormat, InvariantCulture_NumberFormat, pstrValue, pstrScopedBy, pblnIncludeThousandSeparator);

            return result;
        }
        /// <summary>
        /// The reverse of ToInvariantCulture_NumberFormat: it splits with the invariant culture and
        /// formats from invariant to current. With a current culture using '.' for groups and ','
        /// for decimals, '1,234.5 kg' becomes '1.234,5 kg'.
        /// </summary>
        public static string ToCurrentCulture_NumberFormat(string pstrValue,
                                                             string pstrScopedBy,
                                                                 bool pblnIncludeThousandSeparator)
        {
            string result = string.Empty;
            double dblNumber;
            string strNumberPart, strOutNumberPart, strUoMPart;
            bool blnSplited;
            if (((pstrScopedBy.ToUpper() ?? "") == ("UOMLISTTYPE" ?? "")) || ((pstrScopedBy.ToUpper() ?? "") == ("DOUBLE" ?? "")) || ((pstrScopedBy.ToUpper() ?? "") == ("DOUBLETYPE" ?? "")))
            {
                dblNumber = 0;
                strNumberPart = pstrValue;
                strOutNumberPart = pstrValue;
                strUoMPart = "";
                if ((pstrScopedBy.ToUpper() ?? "") == ("UOMLISTTYPE" ?? ""))
                {
                    blnSplited = false;
                    blnSplited = SplitUoM(pstrValue, ref strNumberPart, ref strUoMPart, get_NumberStyles(pblnIncludeThousandSeparator), CultureInfo.InvariantCulture, ref strOutNumberPart);
                    if (!blnSplited)
                    {
                        result = pstrValue;
                        return result;
                    }
                }

                if (!string.IsNullOrEmpty(strUoMPart))
                    result = FormatNumber(InvariantCulture_NumberFormat, CurrentCulture_NumberFormat, strOutNumberPart, pstrScopedBy, pblnIncludeThousandSeparator) + " " + strUoMPart;
                else
                {
                    result = FormatNumber(InvariantCulture_NumberFormat, CurrentCulture_NumberFormat, strOutNumberPart, pstrScopedBy, pblnIncludeThousandSeparator);
                }
            }

            else if (((pstrScopedBy.ToUpper() ?? "") == ("INTEGER" ?? "")) || ((pstrScopedBy.ToUpper() ?? "") == ("INTTYPE" ?? "")))
                result = FormatNumber(InvariantCulture_NumberFormat, CurrentCulture_NumberFormat, pstrValue, pstrScopedBy, pblnIncludeThousandSeparator);

            return result;
        }

        /// <summary>
        /// Rewrites number text from one separator scheme to another. Text that contains no source
        /// group separator only has its decimal separator swapped. Text that does contain one is
        /// parsed and regrouped in the target format, and it comes back unchanged if parsing fails.
        /// </summary>
        static string FormatNumber(NumberFormatInfo FromNumberFormat, NumberFormatInfo ToNumberFormat, string pstrNumber, string pstrScopedBy, bool pblnIncludeThousandSeparator)
        {
            bool blnSuccess;
            if (pstrNumber.Contains(FromNumberFormat.NumberGroupSeparator))
            {
                blnSuccess = false;
                if (((pstrScopedBy.ToUpper() ?? "") == ("INTEGER" ?? "")) || ((pstrScopedBy.ToUpper() ?? "") == ("INTTYPE" ?? "")))
                {
                    var intNumber = 0;
                    // Example: '1.234' from a culture that groups with '.' parses to 1234.
                    // Formatted with 'N' in the invariant format it reads '1,234.00', and
                    // splitting on the target decimal separator keeps '1,234'.
                    blnSuccess = int.TryParse(pstrNumber, get_NumberStyles(pblnIncludeThousandSeparator), FromNumberFormat, out intNumber);
                    if (!blnSuccess)
                        return pstrNumber;
                    else
                        return intNumber.ToString("N", ToNumberFormat).Split(ToNumberFormat.NumberDecimalSeparator.ToCharArray())[0];
                }

                else
                {
                    var dblNumber = 0d;
                    blnSuccess = double.TryParse(pstrNumber, get_NumberStyles(pblnIncludeThousandSeparator), FromNumberFormat, out dblNumber);
                    if (!blnSuccess)
                        return pstrNumber;
                    else
                    {
                        // With no decimal part, 'N' adds the target's default decimal digits, and
                        // the split then drops them.
                        if (!pstrNumber.Contains(FromNumberFormat.NumberDecimalSeparator))
                            return dblNumber.ToString("N", ToNumberFormat).Split(ToNumberFormat.NumberDecimalSeparator.ToCharArray())[0];
                        else
                        {
                            // strParts[1] exists because the text was just found to contain the
                            // decimal separator. The fraction digits are copied as typed, so their
                            // count is kept; formatting the whole double with 'N' would round them
                            // to the target's default digits. Example: '1.234,567' gives integer
                            // part 1234, rendered with 'N0' as '1,234', then '.' and '567', giving
                            // '1,234.567'.
                            var strParts = pstrNumber.Split(FromNumberFormat.NumberDecimalSeparator.ToCharArray());
                            var strfraction = strParts[1];
                            var dblIntegerPart = 0d;
                            if (!double.TryParse(strParts[0], get_NumberStyles(pblnIncludeThousandSeparator), FromNumberFormat, out dblIntegerPart))
                                return pstrNumber;
                            return dblIntegerPart.ToString("N0", ToNumberFormat) + ToNumberFormat.NumberDecimalSeparator + strfraction;
                        }
                    }
                }
            }
            else
            {
                // Without a group separator nothing is parsed, so even non-numeric text passes
                // through with only the decimal separator replaced, for example '1234,5' becomes
                // '1234.5'.
                return pstrNumber.Replace(FromNumberFormat.NumberDecimalSeparator, ToNumberFormat.NumberDecimalSeparator);
            }
        }

        /// <summary>
        /// Forwards NumberStyles.None and a null culture; how these are applied is up to
        /// ConvertUtilties.TryConvertStringToDouble.
        /// </summary>
        public static bool SplitUoM(string pstrValue, ref string rstrNumberPart, ref string rstrUoMPart)
        {
            return SplitUoM(pstrValue, ref rstrNumberPart, ref rstrUoMPart, NumberStyles.None, null);
        }
        /// <summary>
        /// The same split, with the raw number text discarded.
        /// </summary>
        public static bool SplitUoM(string pstrValue, ref string rstrNumberPart, ref string rstrUoMPart, NumberStyles pobjNumberStyles, CultureInfo pobjCultureInfo)
        {
            string rstrUnParsedNumericValueSegment = null;
            return SplitUoM(pstrValue, ref rstrNumberPart, ref rstrUoMPart, pobjNumberStyles, pobjCultureInfo, ref rstrUnParsedNumericValueSegment);
        }
        /// <summary>
        /// Splits text such as '12.5 kg' into a number part and a unit part. Null or empty input
        /// returns false and leaves every output as it was. The number part is the parsed value
        /// re-rendered with the culture's NumberFormat, or with the default ToString when no
        /// culture is given. rstrUnParsedNumericValueSegment holds the number text exactly as it
        /// appeared before the unit.
        /// </summary>
        public static bool SplitUoM(string pstrValue, ref string rstrNumberPart, ref string rstrUoMPart, NumberStyles pobjNumberStyles, CultureInfo pobjCultureInfo, ref string rstrUnParsedNumericValueSegment)
        {
            bool result = default(bool);
            int intTildaIdx, intSpaceIdx;
            string strValue;
            int intStartIdx;
            string strNumber;
            double dblNumber;

            if (string.IsNullOrEmpty(pstrValue))
                result = false;

            else
            {
                strValue = pstrValue.Trim();
                intTildaIdx = strValue.LastIndexOf("~");
                intSpaceIdx = strValue.LastIndexOf(" ");

                // A '~' takes priority over a space, and its last occurrence is used. For example,
                // '5 x 3~mm' splits into '5 x 3' and 'mm', and '5 x 3' must then parse as a
                // number.
                if (intTildaIdx > -1 | intSpaceIdx > -1)
                {
                    intStartIdx = 0;
                    if (intTildaIdx > -1)
                        intStartIdx = intTildaIdx;

                    else if (intSpaceIdx > -1)
                        intStartIdx = intSpaceIdx;

                    strNumber = strValue.Substring(0, intStartIdx);
                    // The unit is assigned before the number is checked, so it is filled in even
                    // when the method returns false.
                    rstrUoMPart = strValue.Substring(intStartIdx + 1);
                    // Text that starts with the delimiter, such as '~kg', leaves the number empty,
                    // and the result stays false.
                    if (!string.IsNullOrEmpty(strNumber))
                    {
                        dblNumber = 0;
                        if (ConvertUtilties.TryConvertStringToDouble(strNumber, ref dblNumber, pobjNumberStyles, pobjCultureInfo))
                        {
                            if (pobjCultureInfo != null)
                                rstrNumberPart = dblNumber.ToString(pobjCultureInfo.NumberFormat);
                            else
                            {
                                rstrNumberPart = dblNumber.ToString();
                            }
                            rstrUoMPart = strValue.Substring(intStartIdx + 1);
                            rstrUnParsedNumericValueSegment = strNumber;
                            result = true;
                        }
                        else
                        {
                            // The raw segment is reported even when parsing fails.
                            rstrUnParsedNumericValueSegment = strNumber;
                            result = false;
                        }
                    }
                }
                else
                {
                    // With no delimiter, the whole value is first tried as a number. If that
                    // fails, the loop looks for a unit attached directly to the number.
                    if (intSpaceIdx == -1)
                    {
                        var blnBreakWhileLoop = false;
                        var dblTestNumber = 0d;
                        if (ConvertUtilties.TryConvertStringToDouble(pstrValue, ref dblTestNumber, pobjNumberStyles, pobjCultureInfo))
                        {
                            if (pobjCultureInfo != null)
                                rstrNumberPart = dblTestNumber.ToString(pobjCultureInfo.NumberFormat);
                            else
                            {
                                rstrNumberPart = dblTestNumber.ToString();
                            }
                            rstrUnParsedNumericValueSegment = pstrValue;
                            result = true;
                        }
                        else
                        {
                            if (!blnBreakWhileLoop)
                            {
                                // Tries split points from the right, so the longest numeric prefix
                                // wins: for '12kg', '12k' fails and '12' parses, giving unit 'kg'.
                                // If no prefix parses, the result stays false.
                                for (int ch = pstrValue.Length - 1; ch >= 0; ch += -1)
                                {
                                    var strTest = pstrValue.Substring(0, ch);
                                    var strUoM = pstrValue.Substring(ch, pstrValue.Length - ch);
                                    double dblNumber1 = 0;
                                    if (ConvertUtilties.TryConvertStringToDouble(strTest, ref dblNumber1, pobjNumberStyles, pobjCultureInfo))
                                    {
                                        if (pobjCultureInfo != null)
                                            rstrNumberPart = dblNumber1.ToString(pobjCultureInfo.NumberFormat);
                                        else
                                        {
                                            rstrNumberPart = dblNumber1.ToString();
                                        }
                                        rstrUoMPart = strUoM;
                                        rstrUnParsedNumericValueSegment = strTest;
                                        result = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Splits a search entry such as '&gt;=10' into the leading criteria text '&gt;=' and the
        /// rest, '10'. Characters before the first one that IsNumeric accepts go to the criteria
        /// part. That character and everything after it, numeric or not, go to the number part, so
        /// '&lt;5 kg' gives '&lt;' and '5 kg'. Null or empty input leaves both outputs unchanged.
        /// </summary>
        public static void SplitQueryCriteria(string pstrValue, ref string rstrQueryCriteriaPart, ref string rstrNumberPart)
        {
            bool blnEncounteredNumber;
            System.Text.StringBuilder strrNumberPart, strrQueryCriteriaPart;
            char strCharacter;
            System.Collections.IEnumerator CharacterEnumerations;
            if (!string.IsNullOrEmpty(pstrValue))
            {
                CharacterEnumerations = pstrValue.ToCharArray().GetEnumerator();
                strrQueryCriteriaPart = new System.Text.StringBuilder();
                strrNumberPart = new System.Text.StringBuilder();
                blnEncounteredNumber = false;
                while (CharacterEnumerations.MoveNext())
                {
                    strCharacter = Conversions.ToChar(CharacterEnumerations.Current);
                    if (!Versioned.IsNumeric(strCharacter.ToString()))
                    {
                        if (!blnEncounteredNumber)
                            strrQueryCriteriaPart.Append(strCharacter);
                        else
                        {
                            strrNumberPart.Append(strCharacter);
                        }
                    }
                    else
                    {
                        strrNumberPart.Append(strCharacter);
                        blnEncounteredNumber = true;
                    }
                }
                rstrQueryCriteriaPart = strrQueryCriteriaPart.ToString();
                rstrNumberPart = strrNumberPart.ToString();
                strrQueryCriteriaPart = null;
                strrNumberPart = null;
                CharacterEnumerations = null;
            }
        }

        /// <summary>
        /// Checks that the group separators in pstrNumber sit where formatting pdblNumber with 'N'
        /// would put them, comparing only the parts before the decimal separator. Invariant
        /// example: 1234.5 with '1,234.5' passes, but '12,34.5' fails because '12,34' differs from
        /// '1,234'. Text without a group separator passes unchecked, and empty text fails.
        /// </summary>
        public static bool ValidateNumberGrouping(double pdblNumber, string pstrNumber, NumberFormatInfo pobjNumberFormat)
        {
            string strNumber1;
            if (string.IsNullOrEmpty(pstrNumber))
                return false;
            else if (pstrNumber.Contains(pobjNumberFormat.NumberGroupSeparator))
            {
                strNumber1 = pdblNumber.ToString("N", pobjNumberFormat);
                if ((pstrNumber.Split(pobjNumberFormat.NumberDecimalSeparator.ToCharArray())[0] ?? "") != (strNumber1.Split(pobjNumberFormat.NumberDecimalSeparator.ToCharArray())[0] ?? ""))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Integer variant: the integer part of the 'N' formatting is compared with the whole text.
        /// So 1234 with '1,234' passes, while '1,234.00' fails.
        /// </summary>
        public static bool ValidateNumberGrouping(int pintNumber, string pstrNumber, NumberFormatInfo pobjNumberFormat)
        {
            string strNumber1;
            if (string.IsNullOrEmpty(pstrNumber))
                return false;
            else if (pstrNumber.Contains(pobjNumberFormat.NumberGroupSeparator))
            {
                strNumber1 = pintNumber.ToString("N", pobjNumberFormat);
                if ((strNumber1.Split(pobjNumberFormat.NumberDecimalSeparator.ToCharArray())[0] ?? "") != (pstrNumber ?? ""))
                    return false;
            }
            return true;
        }

    }
}
