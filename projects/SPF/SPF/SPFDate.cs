/*
 * Wraps a DateTime kept in server time and converts it to and from fixed
 * "yyyy/MM/dd-HH:mm:ss[:fff]" strings, local time, culture display strings and SQL BETWEEN range
 * text. Instances come from the CreateServer and CreateLocal factories. CreateServer stores the
 * value as given, and CreateLocal converts local time to UTC first. An empty string passed to
 * either factory yields the shared TerminationDate instance. The static constructor must build the
 * format strings and ServerDateFormat before it parses TerminationDate, because CreateServer
 * depends on both.
 */
using System;
using System.Globalization;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SPF
{
    public class SPFDate : ICloneable, IComparable
    {
        public class QueryOperators
        {
            public static string MoreOrEqualTo = ">=";
            public static string LessOrEqualTo = "<=";
            public static string MoreThan = ">";
            public static string LessThan = "<";
            public static string Between = "BETWEEN";

            /// <summary>
            /// Returns the first operator found in the order listed, or "" when none occurs. The
            /// two-character forms must be tested before "&gt;" and "&lt;" because "&gt;" is a
            /// substring of "&gt;=". If the order were reversed, "&gt;=" text would be reported as
            /// "&gt;". BETWEEN is matched case-sensitively.
            /// </summary>
            public static string GetOperator(string pstrDate)
            {
                checked
                {
                    if (pstrDate.IndexOf(MoreOrEqualTo) != -1)
                    {
                        return MoreOrEqualTo;
                    }
                    else if (pstrDate.IndexOf(LessOrEqualTo) != -1)
                    {
                        return LessOrEqualTo;
                    }
                    else if (pstrDate.IndexOf(MoreThan) != -1)
                    {
                        return MoreThan;
                    }
                    else if (pstrDate.IndexOf(LessThan) != -1)
                    {
                        return LessThan;
                    }
                    else if (pstrDate.IndexOf(Between) != -1)
                    {
                        return Between;
                    }
                    else
                    {
                        return "";
                    }
                }
            }

            /// <summary>
            /// Removes only the first occurrence of the operator that GetOperator reports and keeps
            /// everything else, including spaces, so "&gt;= value" becomes " value". Text with no
            /// operator comes back unchanged.
            /// </summary>
            public static string RemoveOperator(string pstrDate)
            {
                string strTempQueryOperator;
                string strReturnDate;
                strReturnDate = pstrDate;
                strTempQueryOperator = GetOperator(pstrDate);
                if (Operators.CompareString(strTempQueryOperator, "", false) != 0)
                    strReturnDate = strReturnDate.Remove(strReturnDate.IndexOf(strTempQueryOperator), strTempQueryOperator.Length);
                return strReturnDate;
            }
        }

        /// <summary>
        /// These are public and writable, but SPFDateFormats is built from the short and long
        /// values when the type initialises, so reassigning them later does not change that array.
        /// </summary>
        public static string SPFShortDateOnlyFormat;
        public static string SPFShortDateFormat;
        public static string SPFLongDateFormat;

        /// <summary>
        /// Both patterns are passed together to ParseExact, so server strings are accepted with or
        /// without the three millisecond digits.
        /// </summary>
        public static string[] SPFDateFormats;

        /// <summary>
        /// Sentinel parsed from TerminationDateServerString. Empty input to the factories returns
        /// this same instance, and IsTermateDate and the display methods compare against it.
        /// </summary>
        public static SPFDate TerminationDate;

        /// <summary>
        /// CreateServer stores the value unchanged and CreateLocal stores its UTC conversion, and
        /// LocalDate reads it back as UTC.
        /// </summary>
        private DateTime mobjServerDate;

        private bool mblnIsDateOnly;

        static SPFDate()
        {

            SPFShortDateOnlyFormat = "yyyy/MM/dd";
            SPFShortDateFormat = "yyyy/MM/dd-HH:mm:ss";
            SPFLongDateFormat = "yyyy/MM/dd-HH:mm:ss:fff";
            SPFDateFormats = new string[] { SPFShortDateFormat, SPFLongDateFormat };

            // A freshly constructed DateTimeFormatInfo is culture-independent. Setting its
            // separators to "/" and ":" makes those characters in the SPF patterns format and
            // parse literally, whatever the machine's culture.
            ServerDateFormat = new DateTimeFormatInfo();
            ServerDateFormat.DateSeparator = "/";
            ServerDateFormat.TimeSeparator = ":";
            ServerDateFormat.LongDatePattern = SPFShortDateFormat;
            ServerDateFormat.FullDateTimePattern = SPFLongDateFormat;

            // TerminationDateServerString already holds its value here because static field
            // initialisers run before the static constructor body. It matches the long pattern, so
            // CreateServer parses it through ParseExact.
            TerminationDate = CreateServer(TerminationDateServerString);
        }

        public static DateTimeFormatInfo ServerDateFormat;

        public static string TerminationDateServerString = "9999/12/31-23:59:59:999";

        private SPFDate(DateTime pobjDate, bool pblnIsDateOnly)
        {
            mobjServerDate = pobjDate;
            mblnIsDateOnly = pblnIsDateOnly;
        }

        private SPFDate(DateTime pobjDate)
        {
            mobjServerDate = pobjDate;
        }

        public static SPFDate CreateServer(DateTime pobjServerDate)
        {
            return new SPFDate(pobjServerDate);
        }

        public static SPFDate CreateServer(DateTime pobjServerDate, bool pblnIsDateOnly)
        {
            return new SPFDate(pobjServerDate, pblnIsDateOnly);
        }

        /// <summary>
        /// Dispatches on the shape of the text using Like patterns, where "#" is one digit, "*" any
        /// run and "?" one character. Full server strings go to ParseExact, and a bare date uses
        /// the date-only pattern. A four-digit-year date followed by a time and two trailing
        /// characters goes to culture-dependent DateTime.Parse. An empty string returns
        /// TerminationDate, and anything else throws FormatException. Text of the right shape with
        /// impossible values, such as month 13, passes the Like test and then fails inside
        /// ParseExact. No time zone conversion is applied.
        /// </summary>
        public static SPFDate CreateServer(string pstrServerDate)
        {
            DateTime objDateTime;
            SPFDate objTempDate = null;
            if (LikeOperator.LikeString(pstrServerDate, "####/##/##-##:##:##:###", CompareMethod.Binary) || LikeOperator.LikeString(pstrServerDate, "####/##/##-##:##:##", CompareMethod.Binary))
            {
                objDateTime = DateTime.ParseExact(pstrServerDate, SPFDateFormats, ServerDateFormat, System.Globalization.DateTimeStyles.None);
                objTempDate = new SPFDate(objDateTime);
            }
            else if (LikeOperator.LikeString(pstrServerDate, "####/##/##", CompareMethod.Binary))
            {
                objDateTime = DateTime.ParseExact(pstrServerDate, "yyyy/MM/dd", ServerDateFormat, System.Globalization.DateTimeStyles.None);
                objTempDate = new SPFDate(objDateTime);
            }
            else if (LikeOperator.LikeString(pstrServerDate, "*/*/#### *:##:## ??", CompareMethod.Binary))
            {
                objDateTime = DateTime.Parse(pstrServerDate);
                objTempDate = new SPFDate(objDateTime);
            }
            else if (Operators.CompareString(pstrServerDate, "", false) == 0)
            {
                objTempDate = TerminationDate;
            }
            else
            {
                throw new FormatException(pstrServerDate + " is not in a valid date format");
            }
            return objTempDate;
        }

        /// <summary>
        /// ConvertTimeToUtc treats a value of Unspecified kind as local time. It throws
        /// ArgumentException for a local time that does not exist in the local zone.
        /// </summary>
        public static SPFDate CreateLocal(DateTime pobjLocalDate)
        {
            return new SPFDate(System.TimeZoneInfo.ConvertTimeToUtc(pobjLocalDate));
        }

        public static SPFDate CreateLocal(DateTime pobjLocalDate, bool pblnIsDateOnly)
        {
            return new SPFDate(System.TimeZoneInfo.ConvertTimeToUtc(pobjLocalDate), pblnIsDateOnly);
        }

        /// <summary>
        /// Server-shaped strings are parsed exactly and then treated as local time, and an empty
        /// string gives TerminationDate. Every other string, including a bare "yyyy/MM/dd" date,
        /// goes through DateTime.Parse, which throws FormatException when the text cannot be read.
        /// </summary>
        public static SPFDate CreateLocal(string pstrLocalDate)
        {
            if (LikeOperator.LikeString(pstrLocalDate, "####/##/##-##:##:##:###", CompareMethod.Binary) || LikeOperator.LikeString(pstrLocalDate, "####/##/##-##:##:##", CompareMethod.Binary))
            {
                DateTime objDateTime;
                objDateTime = DateTime.ParseExact(pstrLocalDate, SPFDateFormats, ServerDateFormat, System.Globalization.DateTimeStyles.None);
                return new SPFDate(System.TimeZoneInfo.ConvertTimeToUtc(objDateTime));
            }
            else if (Operators.CompareString(pstrLocalDate, "", false) == 0)
            {
                return TerminationDate;
            }
            else
            {
                SPFDate objLocalDate;
                objLocalDate = CreateLocal(DateTime.Parse(pstrLocalDate));
                return objLocalDate;
            }
        }

        public DateTime ServerDate
        {
            get { return mobjServerDate; }
        }

        public DateTime LocalDate
        {
            // ConvertTimeFromUtc throws ArgumentException when the stored value has Kind Local, so
            // a value given to CreateServer(DateTime) must be Utc or Unspecified for this property
            // to work.
            get { return System.TimeZoneInfo.ConvertTimeFromUtc(mobjServerDate, System.TimeZoneInfo.Local); }
        }

        public bool IsTermateDate
        {
            // Compares tick for tick with the termination sentinel.
            get { return ServerDate.CompareTo(TerminationDate.ServerDate) == 0; }
        }

        /// <summary>
        /// Formats the stored server value, not LocalDate, with the current culture's short date
        /// pattern. The sentinel displays as an empty string.
        /// </summary>
        public string ToDateOnlyDisplayString()
        {
            if (ServerDate.Equals(TerminationDate.ServerDate))
                return "";
            return ServerDate.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern);
        }

        /// <summary>
        /// Converts to local time first, unlike ToDateOnlyDisplayString, so near midnight the day
        /// shown here can differ from the server day.
        /// </summary>
        public string ToDateTimeDisplayString()
        {
            if (ServerDate.Equals(TerminationDate.ServerDate))
                return "";
            return LocalDate.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern) + " " + LocalDate.ToString(DateTimeFormatInfo.CurrentInfo.LongTimePattern);
        }

        /// <summary>
        /// The output uses the long pattern that CreateServer's first branch parses back, so
        /// milliseconds survive a round trip.
        /// </summary>
        public string ToServerString()
        {
            return ServerDate.ToString(SPFLongDateFormat, ServerDateFormat);
        }

        public string ToServerDateOnlyString()
        {
            return ServerDate.ToString(SPFShortDateOnlyFormat, ServerDateFormat);
        }

        public override string ToString()
        {
            return ToServerString();
        }

        public string ToServerDateTimeDisplayString()
        {
            return ServerDate.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern) + " " + ServerDate.ToString(DateTimeFormatInfo.CurrentInfo.LongTimePattern);
        }

        public string ToServerDateOnlyDisplayString()
        {
            return ServerDate.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern);
        }

        /// <summary>
        /// Uses the registry's short date and time formats when both are non-empty, otherwise the
        /// current culture's patterns. Either way the server value is shown unconverted, with a
        /// "(GMT)" suffix.
        /// </summary>
        public string ToServerDateTimeDisplayStringForEmail()
        {
            string lstrShortDate = GetShortDate();
            string lstrTimeFormat = GetTimeFormat();
            // CompareString treats null as empty, so a value missing from the registry also
            // selects the fallback.
            if (Operators.CompareString(lstrShortDate, "", false) != 0 && Operators.CompareString(lstrTimeFormat, "", false) != 0)
                return ServerDate.ToString(lstrShortDate) + " " + ServerDate.ToString(lstrTimeFormat) + "(GMT)";

            return ServerDate.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern) + " " + ServerDate.ToString(DateTimeFormatInfo.CurrentInfo.LongTimePattern) + "(GMT)";
        }

        public string ToServerDateOnlyDisplayStringForEmail()
        {
            string lstrShortDate = GetShortDate();
            if (Operators.CompareString(lstrShortDate, "", false) != 0)
                return ServerDate.ToString(lstrShortDate);

            return ServerDate.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern);
        }

        /// <summary>
        /// Produces the signed two-digit hour offset that the "zz" specifier gives, such as "+02".
        /// GetOffsetQueryToDateOnlyString converts this text to a number of hours.
        /// </summary>
        public string GetOffset()
        {
            return mobjServerDate.ToString("zz");
        }

        /// <summary>
        /// Covers the rest of the stored second. For example, a value at 10:15:05.250 gives a range
        /// from 10:15:05:250 to 10:15:05:999.
        /// </summary>
        public string GetOffsetQueryToDateTimeString()
        {
            DateTime objStartDate;
            DateTime objEndDate;
            objStartDate = mobjServerDate;
            objEndDate = new DateTime(mobjServerDate.Year, mobjServerDate.Month, mobjServerDate.Day, mobjServerDate.Hour, mobjServerDate.Minute, mobjServerDate.Second, 999);
            return GetOffsetQuerySQL(objStartDate, objEndDate);
        }

        /// <summary>
        /// Shifts into the offset zone, takes that zone's whole calendar day and shifts both ends
        /// back. With offset "+02" and a stored 23:30, the shifted time is 01:30 on the next day.
        /// The range then runs from 22:00 on the stored day to 21:59:59.999 on the next, in server
        /// time.
        /// </summary>
        public string GetOffsetQueryToDateOnlyString()
        {
            DateTime objStartDate;
            DateTime objEndDate;
            DateTime objTempDate;
            objTempDate = mobjServerDate.AddHours(Conversions.ToDouble(GetOffset()));
            objStartDate = new DateTime(objTempDate.Year, objTempDate.Month, objTempDate.Day, 0, 0, 0, 0);
            objStartDate = objStartDate.AddHours(-Conversions.ToDouble(GetOffset()));
            objEndDate = new DateTime(objTempDate.Year, objTempDate.Month, objTempDate.Day, 23, 59, 59, 999);
            objEndDate = objEndDate.AddHours(-Conversions.ToDouble(GetOffset()));
            return GetOffsetQuerySQL(objStartDate, objEndDate);
        }

        /// <summary>
        /// Both ends are written in the long server format inside quotes, giving an inclusive
        /// "BETWEEN 'start' AND 'end'" clause that begins with QueryOperators.Between.
        /// </summary>
        private string GetOffsetQuerySQL(System.DateTime pobjStartDate, System.DateTime pobjEndDate)
        {
            string strOffsetQuerySQL;
            strOffsetQuerySQL = "BETWEEN ";
            strOffsetQuerySQL += "'" + pobjStartDate.ToString(SPFLongDateFormat, ServerDateFormat) + "'";
            strOffsetQuerySQL += " AND ";
            strOffsetQuerySQL += "'" + pobjEndDate.ToString(SPFLongDateFormat, ServerDateFormat) + "'";
            return strOffsetQuerySQL;
        }

        /// <summary>
        /// Reads the default profile's short date pattern under HKEY_USERS. A missing key makes
        /// OpenSubKey return null and the GetValue call throw. Any exception yields "", and the
        /// ProjectData calls record and then clear the Visual Basic error state.
        /// </summary>
        private string GetShortDate()
        {
            string strShortDate;

            try
            {
                Microsoft.Win32.RegistryKey objPersonalKey;

                objPersonalKey = Microsoft.Win32.Registry.Users.OpenSubKey(".DEFAULT\\Control Panel\\International");
                strShortDate = Conversions.ToString(objPersonalKey.GetValue("sShortDate"));
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                strShortDate = "";
                ProjectData.ClearProjectError();
            }
            return strShortDate;
        }

        /// <summary>
        /// Uses the same registry lookup and empty-string fallback as GetShortDate, for the time
        /// format value.
        /// </summary>
        private string GetTimeFormat()
        {
            string strTimeFormat;
            try
            {
                Microsoft.Win32.RegistryKey objPersonalKey;
                objPersonalKey = Microsoft.Win32.Registry.Users.OpenSubKey(".DEFAULT\\Control Panel\\International");
                strTimeFormat = Conversions.ToString(objPersonalKey.GetValue("sTimeFormat"));
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                strTimeFormat = "";
                ProjectData.ClearProjectError();
            }
            return strTimeFormat;
        }


        #region ICloneable Members

        object System.ICloneable.Clone()
        {
            return Clone();
        }

        public SPFDate Clone()
        {
            return SPFDate.CreateServer(this.ServerDate);
        }

        #endregion


        #region IComparable Members

        /// <summary>
        /// Orders by local time. A null or non-SPFDate argument returns 0, so it ranks equal to
        /// this date instead of throwing.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj != null && obj is SPFDate)
            {
                return this.LocalDate.CompareTo(((SPFDate)obj).LocalDate);
            }
            return 0;
        }

        #endregion
    }
}
