/*
 * Turns a WiFi_Model's FirstSeen time into a relative-age text taken from the string table, for
 * one-way display. The age against local DateTime.Now is rounded down to whole hours: one hour or
 * more picks an hour bucket, and anything less picks a minute bucket, each bucket mapping to its
 * own string-table entry. Any exception, including a value that is not a WiFi_Model, is logged and
 * yields an empty string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using WinFi;

namespace Spectrum.Views
{
    #region Class ColumnValueConverter2
    public sealed class ColumnValueConverter2 : IValueConverter
    {
        public ColumnValueConverter2()
        {

        }
        /// <summary>
        /// Used as the class tag in LogException.
        /// </summary>
        private static string className = StringTable.Get(1626808619/*WiFi_AgoTextConversion.cs*/);
        #region Convert / ConvertBack
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The as cast yields null for other types, so reading FirstSeen below throws
                // NullReferenceException, which the catch turns into an empty string.
                var wifiModel = value as WiFi_Model;

                // DateTime subtraction ignores Kind, so FirstSeen is compared with local
                // DateTime.Now exactly as stored.
                DateTime wifiDateTime = DateTime.Now;

                // Gets the hours ago the wifi model capture occurred.
                var alertHours = (int)Math.Floor((wifiDateTime - wifiModel.FirstSeen).TotalHours);

                // When 1 or more try to use hours, otherwise use minutes..
                if (alertHours > 0)
                {
                    // Example: an age of 2 h 59 min gives TotalHours 2.98, rounded down to 2, so
                    // the two-hour entry is returned; every age from 5 hours up shares one entry.
                    if (alertHours >= 5)
                    {
                        // 5+ hours ago
                        return StringTable.Get(1626808577/*hours ago*/);
                    }
                    else if (alertHours == 4)
                    {
                        // 4 hours ago
                        return StringTable.Get(1626808685/*hours ago*/);
                    }
                    else if (alertHours == 3)
                    {
                        // 3 hours ago
                        return StringTable.Get(1626808703/*hours ago*/);
                    }
                    else if (alertHours == 2)
                    {
                        // 2 hours ago
                        return StringTable.Get(1626808641/*hours ago*/);
                    }
                    else if (alertHours == 1)
                    {
                        // 1 hour ago
                        return StringTable.Get(1626808659/*hour ago*/);
                    }
                }
                else
                {
                    // Reached for ages under one hour, including a FirstSeen in the future, where
                    // the hour count is zero or negative.
                    var alertMinutes = (int)Math.Floor((wifiDateTime - wifiModel.FirstSeen).TotalMinutes);
                    // Negative ages from a future FirstSeen also land in this first branch.
                    // Example: 45 minutes falls in the 30+ branch and 7 minutes in the 5+ branch.
                    if (alertMinutes < 1)
                    {
                        // 0 minutes ago
                        return StringTable.Get(1626808738/*Less Than A Minute Ago*/);
                    }
                    else if (alertMinutes >= 30)
                    {
                        // 30+ minutes ago
                        return StringTable.Get(1626808705/*minutes ago*/);
                    }
                    else if (alertMinutes >= 15)
                    {
                        // 15+ minutes ago
                        return StringTable.Get(1626808814/*minutes ago*/);
                    }
                    else if (alertMinutes >= 10)
                    {
                        // 10+ minutes ago
                        return StringTable.Get(1626808783/*minutes ago*/);
                    }
                    else if (alertMinutes >= 5)
                    {
                        // 5+ minutes ago
                        return StringTable.Get(1626808364/*minutes ago*/);
                    }
                    else if (alertMinutes == 4)
                    {
                        // 4 minutes ago
                        return StringTable.Get(1626808330/*minutes ago*/);
                    }
                    else if (alertMinutes == 3)
                    {
                        // 3 minutes ago
                        return StringTable.Get(1626808350/*minutes ago*/);
                    }
                    else if (alertMinutes == 2)
                    {
                        // 2 minutes ago
                        return StringTable.Get(1626808418/*minutes ago*/);
                    }
                    else if (alertMinutes == 1)
                    {
                        // 1 minute ago
                        return StringTable.Get(1626808438/*minute ago*/);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
            // Every integer age matches one of the branches above, so this line is reached only
            // after an exception.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter works one way only; a binding that writes a value back throws here.
            throw new NotSupportedException();
        }
        #endregion
    }
    #endregion
}
