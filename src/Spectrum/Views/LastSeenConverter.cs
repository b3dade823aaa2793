/*
 * Turns a WiFi_Model's LastSeen time into a bucketed text label, for one-way binding. Whole
 * elapsed hours are checked first, with separate labels for five or more hours and for exactly 4,
 * 3, 2 and 1 hours. Under an hour, whole minutes choose among under 1, at least 30, at least 15,
 * at least 10, at least 5, and exactly 4, 3, 2 and 1 minutes. A null or non-WiFi_Model value
 * throws inside the try, is logged, and yields an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using WinFi;

namespace Spectrum.Views
{
    public sealed class LastSeenConverter : IValueConverter
    {
        private static string logSource = StringTable.aca(1626810310);
        public LastSeenConverter()
        {

        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                WiFi_Model editObject = value as WiFi_Model;
                // Reading the clock once keeps the hour and minute tests on the same elapsed time.
                DateTime Now = DateTime.Now;
                // Floored, so 1 h 59 min counts as 1 hour and 59 min counts as 0, which sends it
                // to the minute buckets.
                int hours = (int)Math.Floor((Now - editObject.LastSeen).TotalHours);
                if (hours > 0)
                {
                    if (hours >= 5)
                    {
                        return StringTable.aca(1626808577);
                    }
                    else if (hours == 4)
                    {
                        return StringTable.aca(1626808685);
                    }
                    else if (hours == 3)
                    {
                        return StringTable.aca(1626808703);
                    }
                    else if (hours == 2)
                    {
                        return StringTable.aca(1626808641);
                    }
                    else if (hours == 1)
                    {
                        return StringTable.aca(1626808659);
                    }
                }
                // For example, 45 minutes takes the at-least-30 label and 12 minutes takes the
                // at-least-10 label. A LastSeen in the future gives a negative count, which falls
                // under the under-one-minute label.
                int minutes = (int)Math.Floor((Now - editObject.LastSeen).TotalMinutes);
                if (minutes < 1)
                {
                    return StringTable.aca(1626808738);
                }
                else if (minutes >= 30)
                {
                    return StringTable.aca(1626808705);
                }
                else if (minutes >= 15)
                {
                    return StringTable.aca(1626808814);
                }
                else if (minutes >= 10)
                {
                    return StringTable.aca(1626808783);
                }
                else if (minutes >= 5)
                {
                    return StringTable.aca(1626808364);
                }
                else if (minutes == 4)
                {
                    return StringTable.aca(1626808330);
                }
                else if (minutes == 3)
                {
                    return StringTable.aca(1626808350);
                }
                else if (minutes == 2)
                {
                    return StringTable.aca(1626808418);
                }
                else if (minutes == 1)
                {
                    return StringTable.aca(1626808438);
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Labels cannot be turned back into times, so the converter supports only one-way
            // binding.
            throw new NotSupportedException();
        }
    }
}
