/*
 * Converts a WinFi.WiFi_Model into an uppercase label for how long ago its FirstSeen date falls,
 * counted in whole calendar days with weeks starting on Sunday. It moves from TODAY, YESTERDAY and
 * weekday names, through week bands, to THIS MONTH, LAST MONTH and OLDER. Errors are logged and
 * give OLDER.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Spectrum.Views
{
   public sealed class FirstSeenDayConverter : IValueConverter
    {
        private static string logSource = "Framework/Converters/FirstSeenDayConverter.cs";
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                WinFi.WiFi_Model item = value as WinFi.WiFi_Model;
                // Time of day is dropped, so a sighting late yesterday counts as 1 day.
                int daysDifference = (int)Math.Floor((DateTime.Now.Date - item.FirstSeen.Date).TotalDays);
                int currentDayOfWeek = (int)DateTime.Now.DayOfWeek;
                // Days before this week's Sunday. For example, on a Wednesday (3), a first
                // sighting 5 days ago gives 2, which means LAST WEEK.
                int daysToStartOfWeek = daysDifference - currentDayOfWeek;

                if (daysDifference <= currentDayOfWeek)
                {
                    if (daysDifference == 0)
                        return "TODAY";
                    if (daysDifference == 1)
                        return "YESTERDAY";
                    // Enum names are culture-independent, so this yields strings such as MONDAY.
                    return item.FirstSeen.DayOfWeek.ToString().ToUpper();
                }

                // Seven-day bands counted back from Sunday; beyond 21 days the month checks below
                // decide.
                if (daysToStartOfWeek > 0 && daysToStartOfWeek <= 7)
                    return "LAST WEEK";
                if (daysToStartOfWeek > 7 && daysToStartOfWeek <= 14)
                    return "2 WEEKS AGO";
                if (daysToStartOfWeek > 14 && daysToStartOfWeek <= 21)
                    return "3 WEEKS AGO";

                if (DateTime.Now.Year == item.FirstSeen.Year && DateTime.Now.Month == item.FirstSeen.Month)
                    return "THIS MONTH";

                DateTime lastMonth = DateTime.Now.AddMonths(-1);
                if (lastMonth.Year == item.FirstSeen.Year && lastMonth.Month == item.FirstSeen.Month)
                    return "LAST MONTH";
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }

            // Also reached when value is not a WiFi_Model: the as-cast gives null, reading
            // FirstSeen throws, and the exception is logged.
            return "OLDER";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way converter only.
            throw new NotSupportedException();
        }
    }
}
