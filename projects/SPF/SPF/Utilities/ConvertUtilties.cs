using System;
using System.Xml;
using System.Linq;
using System.Text;
using System.Globalization;
using Microsoft.VisualBasic;

namespace SPF.Utilities
{
    public class ConvertUtilties
    {

        /// <summary>
        /// Converts the given XML element to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The converted string</returns>
        public static string ToString(XmlElement value)
        {
            StringBuilder builder = new StringBuilder();

            ToString(value, 0, builder);

            return builder.ToString();
        }

        /// <summary>
        /// Converts the given XML element to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="level">The level.</param>
        /// <param name="stringBuilder">The string builder.</param>
        protected static void ToString(XmlElement value, int level, StringBuilder stringBuilder)
        {
            bool blnHasChildren = value.ChildNodes.Count > 0;
            string strSpace = Strings.Space(level * 3);

            string strAttributes = "";
            foreach (XmlAttribute objChild in value.Attributes)
                strAttributes = strAttributes + " " + objChild.OuterXml;
            string strEnding = "/>";
            if(blnHasChildren)
                strEnding = ">";
            stringBuilder.Append(strSpace + "<" + value.Name + strAttributes + strEnding + Environment.NewLine);
            foreach (XmlElement child in value.ChildNodes.OfType<XmlElement>())
                ToString(child, level + 1, stringBuilder);

            if (blnHasChildren)
                stringBuilder.Append(strSpace + "</" + value.Name + ">" + Environment.NewLine);
        }

        /// <summary>
        /// Convert given string to equivalent double value.
        /// Converts decimal, whole numbers and fractions.
        /// Returns null for invalid input
        /// </summary>
        /// <returns></returns>
        public static double? ConvertStringToDouble(string pstrValue)
        {
			return ConvertStringToDouble(pstrValue, NumberStyles.None, null);
        }
		        /// <summary>
        /// Convert given string to equivalent double value.
        /// Converts decimal, whole numbers and fractions.
        /// Returns null for invalid input
        /// </summary>
        /// <returns></returns>
        public static double? ConvertStringToDouble(string pstrValue, NumberStyles pobjNumberStyles, CultureInfo pobjCultureInfo )
        {
            double? ConvertStringToDouble_ = default(double?);
						
			if (string.IsNullOrEmpty(pstrValue))
            {
                ConvertStringToDouble_ = null;
            }
            else
            {
                double dblValue = 0;
                //first try to convert as a double eg. 0.5, 12.5, 7.00
                if (pobjCultureInfo == null)
                {
                    if (double.TryParse(pstrValue, out dblValue))
                    {
                        ConvertStringToDouble_ = dblValue;
                        return ConvertStringToDouble_;
                    }
                }
                else
                {
                    if (double.TryParse(pstrValue, pobjNumberStyles, pobjCultureInfo, out dblValue))
                    {
                        ConvertStringToDouble_ = dblValue;
                        return ConvertStringToDouble_;
                    }
                }

                try
                {
                    //If string is not double, try to convert fraction like 7/32
                    if (pstrValue.Contains(" ") && pstrValue.IndexOf(' ') > 0)
                    {
                        //for mixed fraction, like 7 17/32
                        int intWholeNo = Int32.Parse(pstrValue.Substring(0, pstrValue.IndexOf(' ')));
                        string strFraction = pstrValue.Substring(pstrValue.IndexOf(' ') + 1);
                        //Convert fraction to equivalent decimal and add to whole number
                        System.Fraction lobjFraction = System.Fraction.Parse(strFraction);
                        
						if (lobjFraction != null)
                        {
                            ConvertStringToDouble_ = (double)(intWholeNo + lobjFraction);
                        }
                        else
                        {
                            ConvertStringToDouble_ = null;
                        }
                    }
                    else
                    {
                        //if single integer or fraction
                        System.Fraction lobjFraction = System.Fraction.Parse(pstrValue);
                        if (lobjFraction!= null)
							ConvertStringToDouble_ = (double)lobjFraction;
                        else
                        {
                            ConvertStringToDouble_ = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    //Invalid input. Return null, which denotes input is invalid.
					ConvertStringToDouble_ = default(double?);					
                }
            }

			return ConvertStringToDouble_;
        }


        /// <summary>
        /// Convert specified string value to a double value.
        /// </summary>
        /// <param name="pstrValue">String to convert</param>
        /// <param name="rdblResult">Converted result</param>
        /// <param name="pobjNumberStyles">The flag(s) which indicate the acceptable incoming format</param>
        /// <param name="pobjCultureInfo">Culture Info to be used for conversion</param>
        public static bool TryConvertStringToDouble(string pstrValue, ref double rdblResult, NumberStyles pobjNumberStyles, CultureInfo pobjCultureInfo)
        {
            bool blnStatus = false;
            double? dblResult = new double?();

            dblResult = ConvertStringToDouble(pstrValue, pobjNumberStyles, pobjCultureInfo);
            if (dblResult.HasValue)
            {
                blnStatus = true;
                rdblResult = dblResult.Value;
            }
            return blnStatus;
        }
    }

}
