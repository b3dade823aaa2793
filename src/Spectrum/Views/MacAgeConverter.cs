/*
 * Turns a WiFi_Model's MacAge date into one of a fixed set of localized age strings for display.
 * Whole years are tested first, from five or more down to one. When less than one full year has
 * passed, it counts calendar months instead, from six or more down to one, with a last string for
 * everything else. Any failure, including a value that is not a WiFi_Model, is logged and gives an
 * empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using WinFi;

namespace Spectrum.Views
{
    public sealed class MacAgeConverter : IValueConverter
    {

        public MacAgeConverter()
        {

        }

        private static string logTag = StringTable.aca(1626809499);

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            Object result;
            try
            {

                WiFi_Model model = value as WiFi_Model;
                DateTime now = DateTime.Now;

                // A MacAge in year 1900 returns its own string before any date arithmetic.
                bool isUnknown = model.MacAge.Year == 1900;
                if (isUnknown)
                {
                    result = StringTable.aca(1626809596); return result;

                }

                // The age is measured against DateTime.Now, so the text changes only when the
                // binding evaluates again.
                int years = GetYearsBetween(model.MacAge, now);
                bool fiveOrMoreYears = years >= 5;
                if (fiveOrMoreYears)
                {
                    result = StringTable.aca(1626809562); return result;

                }

                bool fourYears = years == 4;
                if (fourYears)
                {
                    result = StringTable.aca(1626811186); return result;

                }

                bool threeYears = years == 3;
                if (threeYears)
                {
                    result = StringTable.aca(1626811157); return result;

                }

                bool twoYears = years == 2;
                if (twoYears)
                {
                    result = StringTable.aca(1626811252); return result;

                }

                bool oneYear = years == 1;
                if (oneYear)
                {
                    result = StringTable.aca(1626811223); return result;

                }


                // Reached only when years is below 1, which includes a MacAge later than now
                // (negative years).
                var months = GetMonthsBetween(model.MacAge, now);

                bool sixOrMoreMonths = months >= 6;
                if (sixOrMoreMonths)
                {
                    result = StringTable.aca(1626811319); return result;

                }

                bool fiveMonths = months == 5;
                if (fiveMonths)
                {
                    result = StringTable.aca(1626811374); return result;

                }

                bool fourMonths = months == 4;
                if (fourMonths)
                {
                    result = StringTable.aca(1626811328); return result;

                }

                bool threeMonths = months == 3;
                if (threeMonths)
                {
                    result = StringTable.aca(1626810914); return result;

                }

                bool twoMonths = months == 2;
                if (twoMonths)
                {
                    result = StringTable.aca(1626810884); return result;

                }

                bool oneMonth = months == 1;
                if (oneMonth)
                {
                    result = StringTable.aca(1626810982); return result;

                }

                // Covers zero months and negative month counts, such as a MacAge in the current
                // month or in the future.
                result = StringTable.aca(1626810969); return result;

            }
            catch (Exception ex)
            {

                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
                return string.Empty;
            }

        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Writing back through a two-way binding throws here.
            throw new NotSupportedException();
        }

        private int GetYearsBetween(DateTime from, DateTime to)
        {
            int years;
            try
            {

                // Starts one below the year difference and adds one back once the anniversary is
                // reached. From month 3 day 10 to month 3 day 9 five calendar years later gives 4
                // + 0 = 4; on day 10 it gives 4 + 1 = 5.
                int fullYears = to.Year - from.Year - 1;
                int anniversaryPassed;

                if (to.Month > from.Month || to.Month == from.Month && to.Day >= from.Day)

                    anniversaryPassed = 1;

                else

                    anniversaryPassed = 0;

                years = fullYears + anniversaryPassed; return years;


            }
            catch (Exception ex)
            {

                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }

            years = 0;
            return years;
        }

        private int GetMonthsBetween(DateTime from, DateTime to)
        {
            int months;
            try
            {
                // Counts calendar months and ignores the day, so month 11 of year Y to month 2 of
                // year Y+1 gives 3. Because days are ignored, the result can reach 12 while
                // GetYearsBetween still returns 0.
                months = to.Year * 12 + to.Month - (from.Year * 12 + from.Month); return months;

            }
            catch (Exception ex)
            {

                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }

            months = 0;
            return months;
        }
    }

}
