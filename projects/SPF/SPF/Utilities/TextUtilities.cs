using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using System;

namespace SPF.Utilities
{
    /// <summary>
    /// Text helpers for URLs, display casing and file names.
    /// </summary>
    public class TextUtilities
    {

        #region ConvertToURL

        /// <summary>
        /// Convert a string into a URL encoded on alpha numeric characters only.
        /// Every other character needs encoding.
        /// </summary>
        /// <param name="lstrInput">String To Convert</param>
        /// <returns>Encoded String</returns>
        /// <remarks>Use this to convert file data that has been constructed
        /// from childs characters to represent file data to a single
        /// valid Url string that is safe for transmission.</remarks>
        public static string ConvertToURL(string lstrInput)
        {
            int lintPos;
            string lstrChar;
            // accepts a string, makes it alpha-numerically kosher for use in an URL
            int lintLength = lstrInput.Length;
            string lstrResult = "";
            var loopTo = lintLength;
            // Mid is 1-based, so the loop runs from 1 to the length inclusive.
            for (lintPos = 1; lintPos <= loopTo; lintPos++)
            {
                lstrChar = Strings.Mid(lstrInput, lintPos, 1);
                if (IsAlphaNum(lstrChar))
                {
                    lstrResult += lstrChar;
                }
                else
                {
                    // Hex has no zero padding, so the result is padded to two digits. Asc
                    // uses the ANSI code page, so characters outside it may not round-trip.
                    lstrResult = lstrResult + "%" + Conversion.Hex(Strings.Asc(lstrChar)).PadLeft(2, '0');
                }
            }

            return lstrResult;
        }

        #endregion ConvertToURL

        #region toSentenceCapitalisation

        /// <summary>
        /// Method to convert a provided string so that it looks like a ...
        /// sentence where the first word has a capital letter and all other words are lower case.
        /// </summary>
        /// <param name="pstrValue"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string toSentenceCapitalisation(string pstrValue)
        {
            string strInput = pstrValue.ToUpper();
            string strAbbreviation;
            if (strInput.IndexOf("ENS") > -1)
            {
                strAbbreviation = "ENS";
            }
            else if (strInput.IndexOf("FTR") > -1)
            {
                strAbbreviation = "FTR";
            }
            else if (strInput.IndexOf("API") > -1)
            {
                strAbbreviation = "API";
            }
            else
            {
                // With no abbreviation found, StartsWith(" ") and EndsWith(" ") can still match
                // input that has a leading or trailing space.
                strAbbreviation = "";
            }

            if (Operators.CompareString(strInput, strAbbreviation, false) == 0)
            {
                // An input that is only the abbreviation is returned in upper case.
                return strInput;
            }
            else if (strInput.StartsWith(strAbbreviation + " "))
            {
                return strInput.Substring(0, strAbbreviation.Length + 1).ToUpper() + strInput.Substring(strAbbreviation.Length + 1).ToLower();
            }
            else if (strInput.EndsWith(" " + strAbbreviation))
            {
                return strInput.Substring(0, 1).ToUpper() + strInput.Substring(1, strInput.Length - (strAbbreviation.Length + 1)).ToLower() + strInput.Substring(strInput.IndexOf(strAbbreviation), strAbbreviation.Length).ToUpper();
            }
            else if (strAbbreviation.Length > 0 && strInput.IndexOf(" " + strAbbreviation + " ") > -1)
            {
                return strInput.Substring(0, 1).ToUpper() + strInput.Substring(1, strInput.IndexOf(strAbbreviation) - 1).ToLower() + strInput.Substring(strInput.IndexOf(strAbbreviation), strAbbreviation.Length).ToUpper() + strInput.Substring(strInput.IndexOf(strAbbreviation) + strAbbreviation.Length).ToLower();
            }
            else
            {
                return strInput.Substring(0, 1).ToUpper() + strInput.Substring(1).ToLower();
            }
        }

        #endregion toSentenceCapitalisation

        #region IsAlphaNum

        /// <summary>
        /// A quick test to see if a string contains any numeric or alpha chars.
        /// </summary>
        /// <param name="lstrInput"></param>
        /// <returns></returns>
        private static bool IsAlphaNum(string lstrInput)
        {
            // Passing an empty string returns true, because InStr of an empty search string is
            // non-zero.
            return Strings.InStr("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz1234567890", lstrInput, CompareMethod.Binary) != 0;
        }

        #endregion IsAlphaNum

        #region ParseArgument

        /// <summary>
        /// Only "%20" is decoded. Every other escape is left as it is.
        /// </summary>
        public static string ParseArgument(string pstrArgument)
        {
            if (pstrArgument.IndexOf("%20") > -1)
                pstrArgument = pstrArgument.Replace("%20", " ");
            return pstrArgument;
        }

        #endregion ParseArgument

        #region EscapeString

        /// <summary>
        /// The input must be an absolute URI, or the Uri constructor throws UriFormatException.
        /// </summary>
        public static string EscapeString(string str)
        {
            SPFUri SPFUri = new SPFUri(str);
            return SPFUri.EscapeString(str);
        }

        //Define a private class that hides the Uri.EscapeString method
        //which is protected
        private class SPFUri : Uri
        {
            public SPFUri(string uriString)
                : base(uriString)
            {
            }

            /// <summary>
            /// This hides the protected base method, so callers get the result of this body and not
            /// the escaping done by Uri.
            /// </summary>
            new public string EscapeString(string str)
            {
                return string.Empty;
            }
        }

        #endregion EscapeString

        #region StripInvalidCharsFromName

        /// <summary>
        /// For a given name or label strip all invalid characters that would not be permissible in a file or folder name 
        /// </summary>
        /// <param name="pstrName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string StripInvalidCharsFromName(string pstrName)
        {
            int i;
            string results = "";
            const string strInvalidChars = ":\\/?*<>|#'()@${},!";
            if (pstrName != null && pstrName.Length > 0)
            {
                results = pstrName;
                for (i = 1; i <= strInvalidChars.Length; i++)
                    results = results.Replace(strInvalidChars.Substring(i - 1, 1), "");
                results = results.Replace("\"", "");
            }

            return results;
        }

        #endregion StripInvalidCharsFromName
    }
}
