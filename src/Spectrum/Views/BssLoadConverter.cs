/*
 * Turns a WiFi_Model bound in WPF into a BSS load label for display. The public Convert checks
 * whether the model's BSS load is visible, then passes its MinChannelUtilization to the private
 * Convert. The private Convert compares that value with the thresholds of the current display
 * mode's view profile and picks a band name. Any exception in either method is logged with ePath,
 * and an empty string is returned.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using WinFi;

namespace Spectrum.Views
{
    /// <summary>
    /// Converter for the BSS load label.
    /// </summary>
    public sealed class BssLoadConverter : IValueConverter
    {
        #region Methods

        /// <summary>
        /// Executes the convertion.
        /// </summary>
        /// <param name="value">The value received.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The conversion parameters.</param>
        /// <param name="culture">The cultureinfo of activity.</param>
        /// <returns>Returns the converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object result;

            try
            {
                // If value is not a WiFi_Model, tmp is null and the next line throws; the catch
                // below logs that and the method returns an empty string.
                WiFi_Model tmp = value as WiFi_Model;
                if (tmp.BSSLoad == System.Windows.Visibility.Visible)
                    return Convert("BSS Load", tmp.MinChannelUtilization);
                else
                    return "";
            }
            catch (Exception e)
            {
                // Logs with ePath and the caller's name, then falls through to the empty result
                // below.
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), e);
            }
            // Reached only after an exception, because both branches of the try return directly.
            result = string.Empty;

            return result;
        }

        /// <summary>
        /// In convertion back activity.
        /// </summary>
        /// <param name="value">The value received.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The conversion parameters.</param>
        /// <param name="culture">The cultureinfo of activity.</param>
        /// <returns>Never returns; conversion back is not supported.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The label is display-only, so binding it back to the model is rejected.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Executes the convertion.
        /// </summary>
        /// <param name="param">Parameter of cconvertion.</param>
        /// <param name="value">The value received.</param>
        /// <returns>Returns the converted value.</returns>
        private string Convert(string param, double value)
        {
            string result;

            try
            {
                // The index selects the threshold row for the metric. A label that matches none of
                // the four keeps row 0.
                int ind = 0;

                if (param == "Wi-Fi Score")
                    ind = 0;
                else if (param == "Jitter")
                    ind = 1;
                else if (param == "Signal Power")
                    ind = 2;
                else if (param == "BSS Load")
                    ind = 3;

                // Negative inputs are shifted into the 0–100 range. For example, -30 becomes 100 -
                // 30 = 70, while 45 stays 45.
                value = value < 0d ? 100d - Math.Abs(value) : value;
                if (param == "Wi-Fi Score")
                    value = 100d - value;

                // All six limits are read from the same profile row, chosen by the current display
                // mode and ind. A missing profile or row throws, and the catch returns an empty
                // string.
                double ExcellentMin = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[ind].Excellent_Start;
                double GoodMin = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[ind].Good_Start;
                double GoodMax = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[ind].Good_End;
                double WeakStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[ind].Weak_Start;
                double WeakEnd = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[ind].Weak_End;
                double PoorStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[ind].Poor_Start;

                if (param == "Wi-Fi Score")
                {
                    // For the score, a higher adjusted value is worse, so the checks run from Poor
                    // down. Any value not in an earlier band falls to Excellent.
                    if (value > PoorStart)
                        result = "Poor";
                    else if (value > WeakStart && value <= WeakEnd)
                        result = "Weak";
                    else if (value > GoodMin && value <= GoodMax)
                        result = "Good";
                    else
                        result = "Excellent";
                }
                else if (param == "BSS Load")
                {
                    // A higher utilization means a heavier load. If PoorStart were 80, an input of
                    // 85 gives "High Load". Values outside every earlier band end as "Too Low
                    // Load".
                    if (value > PoorStart)
                        result = "High Load";
                    else if (value > WeakStart && value <= WeakEnd)
                        result = "Medium Load";
                    else if (value > GoodMin && value <= GoodMax)
                        result = "Low Load";
                    else
                        result = "Too Low Load";
                }
                else
                {
                    // For the remaining metrics, lower values are worse, so the comparisons use
                    // less-than against the start limits.
                    if (value < PoorStart)
                        result = "Poor";
                    else if (value < WeakStart && value >= WeakEnd)
                        result = "Weak";
                    else if (value < GoodMin && value >= GoodMax)
                        result = "Good";
                    else
                        result = "Excellent";
                }
            }
            catch (Exception e)
            {
                // On failure the label is blank rather than stale.
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), e);
                result = string.Empty;
            }

            return result;
        }

        #endregion Methods
        /// <summary>
        /// Passed unchanged as the path argument of every LogException call in this class.
        /// </summary>
        private static string ePath = "WUJlvFzcCsvK0Q==";
    }
}
