/*
 * A WPF value converter that turns a WiFi_Model into rating text for its average channel
 * utilization. Convert returns the rating only when the model's BSSLoad visibility is Visible, and
 * otherwise returns a fixed string. GetRating picks a threshold set from a type string and
 * normalizes the percentage. It then reads the good, weak and poor bounds for the current display
 * mode's view profile and maps the value to one of four strings for its branch. Exceptions are
 * logged and turn into an empty string.
 */
using System;
using System.Windows;
using System.Windows.Data;
using WinFi;

namespace Spectrum.Views
{
    public sealed class BssLoadTextConverter : IValueConverter
    {

        /// <summary>
        /// Source tag passed to WinFiApp.LogException when Convert fails.
        /// </summary>
        private static string logSource = global::StringTable.aca(1626813446);

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // The as-cast yields null for anything that is not a WiFi_Model, so the next line
                // throws; the catch logs it and Convert falls through to string.Empty.
                WiFi_Model fi = value as WiFi_Model;
                bool hasBssLoad = fi.BSSLoad == Visibility.Visible;
                if (hasBssLoad)
                {
                    // Passes the type key that GetRating maps to threshold index 3 and to its
                    // utilization branch, so every rating from this converter comes from that
                    // branch.
                    return GetRating(global::StringTable.aca(1626850162), fi.AvgChannelUtilization);
                }
                else
                {
                    // Without BSS load data, no thresholds are read and a fixed text is shown
                    // instead.
                    return global::StringTable.aca(1626813562);
                }

            }
            catch (Exception ex) {  WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex); }
            return string.Empty;
        }

        /// <summary>
        /// One-way binding only; converting back is not supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Has no try block of its own, so a failing settings lookup or threshold index propagates
        /// to Convert's catch.
        /// </summary>
        private string GetRating(string type, double Percentage)
        {

            // A type string matching none of the four keys keeps index 0 and takes the final,
            // descending branch below.
            int j = 0;

            if (type == global::StringTable.aca(1626850057))
            {
                j = 0;
            }
            else if (type == global::StringTable.aca(1626850076))
            {
                j = 1;
            }
            else if (type == global::StringTable.aca(1626850145))
            {
                j = 2;
            }
            else if (type == global::StringTable.aca(1626850162))
            {
                j = 3;
            }

            // Negative input is folded into 0..100 from the top, e.g. -20 becomes 100 - 20 = 80.
            Percentage = Percentage < 0 ? 100 - Math.Abs(Percentage) : Percentage;
            // For the first key the scale is flipped after folding, so -20 becomes 80 and then 20,
            // and 30 becomes 70.
            bool isInverted = type == global::StringTable.aca(1626850057);
            if (isInverted)
            {
                Percentage = 100 - Percentage;
            }

            // All five bounds come from the same Thresholds[j] entry of the profile selected by
            // the current display mode, re-resolved through the settings host on each read.
            double goodStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[j].Good_Start;
            double goodEnd = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[j].Good_End;
            double weakStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[j].Weak_Start;
            double weakEnd = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[j].Weak_End;
            double poorStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[j].Poor_Start;

            bool isInvertedType = type == global::StringTable.aca(1626850057);
            if (isInvertedType)
            {
                // Checked top-down: above poorStart first, then (weakStart, weakEnd], then
                // (goodStart, goodEnd]. A value in none of them, such as one at or below goodStart
                // or in a gap between ranges, gets the last string.
                bool isAbovePoor = Percentage > poorStart;
                if (isAbovePoor)
                {
                    return global::StringTable.aca(1626813802);
                }
                else
                {
                    bool isWeakRange = Percentage > weakStart && Percentage <= weakEnd;
                    if (isWeakRange)
                    {
                        return global::StringTable.aca(1626813799);
                    }
                    else
                    {
                        bool isGoodRange = Percentage > goodStart && Percentage <= goodEnd;
                        if (isGoodRange)
                        {
                            return global::StringTable.aca(1626813808);
                        }
                        else
                        {
                            return global::StringTable.aca(1626813773);
                        }
                    }
                }
            }
            else
            {
                bool isUtilizationType = type == global::StringTable.aca(1626850162);
                if (isUtilizationType)
                {
                    // Uses the same ascending comparisons as the inverted branch but returns its
                    // own four strings. With poorStart 80, weakStart 50 and weakEnd 80, a value of
                    // 60 is weak and 85 is poor.
                    bool isAbovePoor = Percentage > poorStart;
                    if (isAbovePoor)
                    {
                        return global::StringTable.aca(1626813518);
                    }
                    else
                    {
                        bool isWeakRange = Percentage > weakStart && Percentage <= weakEnd;
                        if (isWeakRange)
                        {
                            return global::StringTable.aca(1626816684);
                        }
                        else
                        {
                            bool isGoodRange = Percentage > goodStart && Percentage <= goodEnd;
                            if (isGoodRange)
                            {
                                return global::StringTable.aca(1626813534);
                            }
                            else
                            {
                                return global::StringTable.aca(1626816697);
                            }
                        }
                    }
                }
                else
                {
                    // The remaining types rate in the opposite direction: below poorStart, then
                    // [weakEnd, weakStart), then [goodEnd, goodStart). With poorStart 20,
                    // weakStart 40 and weakEnd 20, a value of 30 is weak.
                    bool isBelowPoor = Percentage < poorStart;
                    if (isBelowPoor)
                    {
                        // These four strings match the ones SignalQualityComparer ranks 0 to 3,
                        // and the inverted branch returns the same set.
                        return global::StringTable.aca(1626813802);
                    }
                    else
                    {
                        bool isWeakRange = Percentage < weakStart && Percentage >= weakEnd;
                        if (isWeakRange)
                        {
                            return global::StringTable.aca(1626813799);
                        }
                        else
                        {
                            bool isGoodRange = Percentage < goodStart && Percentage >= goodEnd;
                            if (isGoodRange)
                            {
                                return global::StringTable.aca(1626813808);
                            }
                            else
                            {
                                return global::StringTable.aca(1626813773);
                            }
                        }
                    }
                }
            }
        }
    }

}
