/*
 * Supplies fixed lists of date and time format patterns, each wrapped in a DateTimeFormat with an
 * empty tooltip. Both lists are built once by static initializers, and every read of a property
 * returns the same shared instance.
 */
using System.Collections.Generic;
namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Pairs a format pattern with a tooltip; ToString returns the pattern, so a control that shows
    /// items through ToString displays the pattern itself.
    /// </summary>
    public class DateTimeFormat
    {
        public DateTimeFormat(string format, string tooltip)
        {
            Format = format;
            Tooltip = tooltip;
        }

        public string Format { get; set; }
        public string Tooltip { get; set; }

        public override string ToString()
        {
            return Format;
        }
    }

    public static class DateTimeProvide
    {
        /// <summary>
        /// Six patterns that differ in field order (year, month or day first) and separator (slash
        /// or hyphen); "MM/dd/yyyy" and "dd/MM/yyyy" can read the same string as different dates.
        /// </summary>
        private static readonly ICollection<DateTimeFormat> _defaultDateFormates = GetDefaultDateFormate(); 

        public static ICollection<DateTimeFormat> DefaultDataFormates
        {
            get { return _defaultDateFormates; }
        }

        private static ICollection<DateTimeFormat> GetDefaultDateFormate()
        {
            ICollection<DateTimeFormat> dataFormates = new List<DateTimeFormat>()
                                                           {
                                                               new DateTimeFormat("yyyy/MM/dd",""),
                                                               new DateTimeFormat("MM/dd/yyyy",""),
                                                               new DateTimeFormat("dd/MM/yyyy",""),
                                                               new DateTimeFormat("yyyy-MM-dd",""),
                                                               new DateTimeFormat("MM-dd-yyyy",""),
                                                               new DateTimeFormat("dd-MM-yyyy","")
                                                           };
            return dataFormates;
        }

        /// <summary>
        /// The time patterns use "HH", a 24-hour clock; the last uses hyphens, so 2:05:09 PM is
        /// written "14-05-09" instead of "14:05:09".
        /// </summary>
        private static readonly ICollection<DateTimeFormat> _defaultTimeFormates = GetDefaultTimeFormate(); 

        public static ICollection<DateTimeFormat> DefaultTimeFormates
        {
            get { return _defaultTimeFormates; }
        }

        private static ICollection<DateTimeFormat> GetDefaultTimeFormate()
        {
            ICollection<DateTimeFormat> dataFormates = new List<DateTimeFormat>()
                                                           {
                                                               new DateTimeFormat("HH:mm",""),
                                                               new DateTimeFormat("HH:mm:ss",""),
                                                               new DateTimeFormat("HH-mm-ss","")
                                                           };
            return dataFormates;
        }
    }
}
