/*
 * Computes calendar boundaries for a date, all at midnight: the start and end of its week
 * according to a culture's FirstDayOfWeek (the current culture when none is given), and the first
 * and last day of its month.
 */
using System;
using System.Globalization;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
	public static class DateTimeHelper
	{
		public static DateTime GetFirstDayOfWeek(DateTime dayInWeek)
		{
			CultureInfo defaultCultureInfo = CultureInfo.CurrentCulture;
			return GetFirstDayOfWeek(dayInWeek, defaultCultureInfo);
		}
		/// <summary>
		/// Steps back one day at a time from the date's midnight until the weekday matches, so it
		/// takes at most six steps. For example, a Wednesday with Monday as first day goes back two
		/// days.
		/// </summary>
		public static DateTime GetFirstDayOfWeek(DateTime dayInWeek, CultureInfo cultureInfo)
		{
			DayOfWeek firstDay = cultureInfo.DateTimeFormat.FirstDayOfWeek;
			DateTime firstDayInWeek = dayInWeek.Date;
			while (firstDayInWeek.DayOfWeek != firstDay)
			{
				firstDayInWeek = firstDayInWeek.AddDays(-1);
			}
			return firstDayInWeek;
		}
		public static DateTime GetLastDayOfWeek(DateTime dayInWeek)
		{
			CultureInfo defaultCultureInfo = CultureInfo.CurrentCulture;
			return GetLastDayOfWeek(dayInWeek, defaultCultureInfo);
		}
		/// <summary>
		/// The week is taken as seven days counted from its culture-specific start.
		/// </summary>
		public static DateTime GetLastDayOfWeek(DateTime dayInWeek, CultureInfo cultureInfo)
		{
			DateTime firstDayInWeek = GetFirstDayOfWeek(dayInWeek, cultureInfo);
			return firstDayInWeek.AddDays(6);
		}
		public static DateTime GetFirstDayOfMonth(DateTime dayInMonth)
		{
			return new DateTime(dayInMonth.Year, dayInMonth.Month, 1);
		}
		/// <summary>
		/// Goes to the first of the next month and back one day, so month lengths and leap years
		/// come from AddMonths. For a February in a leap year this yields the 29th.
		/// </summary>
		public static DateTime GetLastDayOfMonth(DateTime dayInMonth)
		{
			DateTime firstDayInMonth = GetFirstDayOfMonth(dayInMonth);
			return firstDayInMonth.AddMonths(1).AddDays(-1);
		}
	}
	
}
