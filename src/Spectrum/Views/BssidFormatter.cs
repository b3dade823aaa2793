/*
 * Turns a WiFi_Model's BSSID into display text, one-way, by walking the string from
 * WinFiApp.GetErrorMessage() and taking its character where it matches a fixed resource string,
 * else the BSSID's character at that index.
 */
using System;
using System.Windows.Data;
using WinFi;
namespace Spectrum.Views
{
    /// <summary>Converter to replace wildcards in the BSSID with your personalized character.</summary>
    public sealed class BssidFormatter : IValueConverter
    {

        private static string LogSource = ResourceStrings.aca(1626811112);
        public object Convert(object obj, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                var BSSID_value = obj as WiFi_Model;
                string BSSID = BSSID_value.BSSID.Trim();
                string converted_BSSID = string.Empty;

                // Output length follows that string, not the BSSID; a BSSID shorter than it makes
                // Substring throw and ends in the catch.
                for (int i = 0; i < WinFiApp.GetErrorMessage().Length; i++)
                {
                    bool IsWildcard = WinFiApp.GetErrorMessage().Substring(i, 1) == ResourceStrings.aca(1626842379);

                    if (IsWildcard)
                    {
                        converted_BSSID += WinFiApp.GetErrorMessage().Substring(i, 1);
                    }
                    else
                    {
                        converted_BSSID += BSSID.Substring(i, 1);
                    }
                }
                return converted_BSSID;
            }
            catch (Exception ex)
            {
                // Any failure, including a null or non-WiFi_Model input, is logged and yields an
                // empty string.
                WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
                return string.Empty;

            }
        }
        public object ConvertBack(object obj, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
