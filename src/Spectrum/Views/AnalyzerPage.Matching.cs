/*
 * Decides which scanned Wi-Fi networks stay visible in the analyzer grid. It also keeps the grid's
 * selection in step with the runtime context's current network, and runs the page's drag-and-drop,
 * horizontal mouse-wheel scrolling and tool-window setup. MatchesFilter2 is the per-item
 * predicate. It combines three stages: category flags from the active view profile, pipe-delimited
 * column filters, and wildcard patterns checked by MatchesPattern. SyncSelection and
 * SelectRecordByIndex read and write WinFiApp's runtime-context network, and EventsEnabled is
 * cleared while they change the grid. The drag handlers share SearchText, IsSearchPending and the
 * drag points, and HandleWindowMessage reaches the ScrollViewer stored in ScrollHost.
 */
namespace Spectrum.Views
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Syncfusion.UI.Xaml.Grid;
    using WinFi;
    using DragEventArgs = System.Windows.DragEventArgs;

    public sealed partial class AnalyzerPage : Page, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Returns true when the item passes all three stages. The first stage is the profile's
        /// category flags, the second is the column filter strings, and the third is the wildcard
        /// patterns. The profile is looked up again in every condition through GetDisplayMode, so a
        /// change of display mode is picked up on the next evaluation.
        /// </summary>
        private bool MatchesFilter2(object item)
        {
            // An exception anywhere, such as a failed cast or a missing profile or threshold
            // entry, is logged below and the item is rejected.
            try
            {
                // A direct cast, so an item that is not a WiFi_Model throws and ends up returning
                // false.
                var result1 = (WiFi_Model)item;
                // Starts true, and every rule below can only clear it. Once a network is rejected,
                // no later rule lets it back in.
                bool mFilter = true;

                // When every category flag in the profile is set, nothing can be excluded, so all
                // category checks are skipped and mFilter stays true.
                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6 &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_RSSI &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_RSSI &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_RSSI &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_RSSI &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_SNR &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_SNR &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_SNR &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_SNR &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_Signal &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_Signal &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_Signal &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_Signal &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_ChannelUtilization &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_ChannelUtilization &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_ChannelUtilization &&
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_ChannelUtilization)
                {
                }
                else
                {
                    if (mFilter)
                    {
                        // Security and visibility group. It only does work when at least one of
                        // its four flags is cleared.
                        if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks)
                        {
                        }
                        else
                        {
                            // An open network is one whose Security is exactly string.Empty. A
                            // null Security is not equal to string.Empty, so it counts as secured
                            // in the next check.
                            if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks && result1.Security == string.Empty)
                            {
                                mFilter = false;
                            }

                            // Any non-empty Security value, whatever it contains, marks the
                            // network as secured.
                            if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks && result1.Security != string.Empty)
                            {
                                mFilter = false;
                            }

                            if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks && result1.IsUnreachable)
                            {
                                mFilter = false;
                            }

                            // A network counts as hidden only when its SSID equals the
                            // HiddenSsidsText setting exactly.
                            if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks && result1.SSID == WinFiApp.GetSettingsHost().GetSettings().HiddenSsidsText)
                            {
                                mFilter = false;
                            }
                        }

                        // Each later group runs only while mFilter is still true, so the first
                        // group that rejects the network ends the category stage.
                        if (mFilter)
                        {
                            // Band group, skipped when all three band flags are set.
                            if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 &&
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6)
                            {
                            }
                            else
                            {
                                // Band is compared as an exact string. A network whose Band
                                // matches none of the three strings is never rejected by this
                                // group.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 &&
                                    result1.Band == "2.4 GHz")
                                {
                                    mFilter = false;
                                }

                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 &&
                                    result1.Band == "5 GHz")
                                {
                                    mFilter = false;
                                }

                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6 &&
                                    result1.Band == "6 GHz")
                                {
                                    mFilter = false;
                                }
                            }
                        }

                        if (mFilter)
                        {
                            // RSSI thresholds live in Thresholds[0] as positive numbers and are
                            // negated before comparing. For example, Excellent_Start 50 gives a
                            // cutoff of -50, and an RSSI of -45 is not below -50.
                            if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_RSSI &&
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_RSSI &&
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_RSSI && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_RSSI)
                            {
                            }
                            else
                            {
                                // The excellent band is RSSI at or above -Excellent_Start. With
                                // Excellent_Start 50, an RSSI of -45 falls here and is rejected
                                // when excellent_RSSI is off.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_RSSI && !(result1.RSSI <
                                        (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[0].Excellent_Start * -1)))
                                {
                                    mFilter = false;
                                }

                                // The good band is RSSI below -Good_Start and at or above
                                // -Good_End. With Good_Start 50 and Good_End 60, an RSSI of -55 is
                                // below -50 and not below -60, so it is treated as good.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_RSSI &&
                                    result1.RSSI <
                                    (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[0].Good_Start * -1) && !(result1.RSSI <
                                        (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[0].Good_End * -1)))
                                {
                                    mFilter = false;
                                }

                                // The weak band has the same shape, using Weak_Start and Weak_End
                                // from the same threshold entry.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_RSSI &&
                                    result1.RSSI <
                                    (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[0].Weak_Start * -1) && !(result1.RSSI <
                                        (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[0].Weak_End * -1)))
                                {
                                    mFilter = false;
                                }

                                // The poor band has no lower bound. Any RSSI below -Poor_Start is
                                // rejected when poor_RSSI is off.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_RSSI &&
                                    result1.RSSI <
                                    (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[0].Poor_Start * -1))
                                {
                                    mFilter = false;
                                }
                            }
                        }

                        if (mFilter)
                        {
                            // SNR uses Thresholds[1] without negation, and a higher value is
                            // better. The bands are compared in the same way as RSSI.
                            if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_SNR &&
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_SNR &&
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_SNR && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_SNR)
                            {
                            }
                            else
                            {
                                // Excellent means SNR at or above Excellent_Start.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_SNR && !(result1.SNR <
                                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[1].Excellent_Start))
                                {
                                    mFilter = false;
                                }

                                // Good means SNR below Good_Start and at or above Good_End. With
                                // Good_Start 25 and Good_End 15, an SNR of 20 is good, while 25
                                // would fall in the excellent band instead.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_SNR && result1.SNR <
                                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[1].Good_Start && !(result1.SNR <
                                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[1].Good_End))
                                {
                                    mFilter = false;
                                }

                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_SNR && result1.SNR <
                                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[1].Weak_Start && !(result1.SNR <
                                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[1].Weak_End))
                                {
                                    mFilter = false;
                                }

                                // Poor means anything below Poor_Start.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_SNR &&
                                    result1.SNR < WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[1].Poor_Start)
                                {
                                    mFilter = false;
                                }
                            }
                        }

                        if (mFilter)
                        {
                            // Link quality uses Thresholds[2]. The bands have the same shape as
                            // SNR, with a higher LinkQuality being better.
                            if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_Signal &&
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_Signal &&
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_Signal && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_Signal)
                            {
                            }
                            else
                            {
                                // Excellent means LinkQuality at or above Excellent_Start.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_Signal &&
                                    !(result1.LinkQuality <
                                      WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[2].Excellent_Start))
                                {
                                    mFilter = false;
                                }

                                // Good means LinkQuality below Good_Start and at or above
                                // Good_End.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_Signal &&
                                    result1.LinkQuality <
                                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[2].Good_Start && !(result1.LinkQuality <
                                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[2].Good_End))
                                {
                                    mFilter = false;
                                }

                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_Signal &&
                                    result1.LinkQuality <
                                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[2].Weak_Start && !(result1.LinkQuality <
                                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[2].Weak_End))
                                {
                                    mFilter = false;
                                }

                                // Poor means any LinkQuality below Poor_Start.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_Signal &&
                                    result1.LinkQuality <
                                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[2].Poor_Start)
                                {
                                    mFilter = false;
                                }
                            }
                        }

                        if (mFilter)
                        {
                            // Channel utilization uses Thresholds[3] with the comparisons
                            // reversed, because a lower utilization is better.
                            if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_ChannelUtilization &&
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_ChannelUtilization &&
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_ChannelUtilization && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                                    .Filter.poor_ChannelUtilization)
                            {
                            }
                            else
                            {
                                // Excellent means utilization at or below Excellent_Start. With
                                // Excellent_Start 20, a utilization of 15 is not above 20, so it
                                // counts as excellent.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_ChannelUtilization &&
                                    !(result1.ChannelUtilization >
                                      WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[3].Excellent_Start))
                                {
                                    mFilter = false;
                                }

                                // Good means utilization above Good_Start and at or below
                                // Good_End. With Good_Start 20 and Good_End 50, a utilization of
                                // 35 is good.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_ChannelUtilization &&
                                    result1.ChannelUtilization > WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[3].Good_Start && !(result1.ChannelUtilization >
                                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[3].Good_End))
                                {
                                    mFilter = false;
                                }

                                // Weak has the same shape, using Weak_Start and Weak_End.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_ChannelUtilization &&
                                    result1.ChannelUtilization >
                                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[3].Weak_Start && !(result1.ChannelUtilization >
                                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[3].Weak_End))
                                {
                                    mFilter = false;
                                }

                                // Poor means any utilization above Poor_Start.
                                if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_ChannelUtilization &&
                                    result1.ChannelUtilization >
                                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[3].Poor_Start)
                                {
                                    mFilter = false;
                                }
                            }
                        }
                    }
                }

                // Column filter stage. Each filter string holds allowed values separated by "|",
                // and a value matches only as a whole entry. For example, SsidFilter
                // "|Home|Office|" accepts SSID "Home" because it contains "|Home|", but it does
                // not accept "Hom".
                bool str = true;
                if (SsidFilter != string.Empty || VendorFilter != string.Empty || Ieee80211Filter != string.Empty || ChannelFilter != string.Empty ||
                    ChannelWidthFilter != string.Empty || SecurityFilter != string.Empty || AccessPointFilter != string.Empty)
                {
                    // An empty filter string places no restriction on its column.
                    if (SsidFilter != string.Empty)
                    {
                        str = SsidFilter.Contains(
                            "|" + result1.SSID + "|");
                    }

                    // Each later column is checked only while str is still true, so the first
                    // mismatch decides the stage.
                    if (VendorFilter != string.Empty && str)
                    {
                        str = VendorFilter.Contains(
                            "|" + result1.Vendor + "|");
                    }

                    if (Ieee80211Filter != string.Empty && str)
                    {
                        str = Ieee80211Filter.Contains(
                            "|" + result1.Type80211String + "|");
                    }

                    if (ChannelFilter != string.Empty && str)
                    {
                        // CenterChannel is turned into text by string concatenation, so
                        // ChannelFilter must hold the channel in that same text form.
                        str = ChannelFilter.Contains("|" + result1.CenterChannel + "|");
                    }

                    if (ChannelWidthFilter != string.Empty && str)
                    {
                        str = ChannelWidthFilter.Contains(
                            "|" + result1.ChannelWidthString + "|");
                    }

                    if (SecurityFilter != string.Empty && str)
                    {
                        str = SecurityFilter.Contains(
                            "|" + result1.Security + "|");
                    }

                    if (AccessPointFilter != string.Empty && str)
                    {
                        // BSSID is compared in its stored form, unlike the pattern stage, which
                        // removes its colons.
                        str = AccessPointFilter.Contains("|" + result1.BSSID + "|");
                    }
                }

                // Pattern stage. It applies only when FilterValues is set, and FilterField chooses
                // which property is tested.
                var mMatch = true;
                if (FilterValues != null)
                {
                    if (FilterField == "SSID")
                    {
                        mMatch = MatchesPattern(result1.SSID);
                    }
                    else if (FilterField == "Vendor")
                    {
                        mMatch = MatchesPattern(result1.Vendor);
                    }
                    else if (FilterField == "BSSID")
                    {
                        // Colons are stripped from the BSSID here, and MatchesPattern strips
                        // separators from BSSID keywords, so both sides are compared without
                        // separators.
                        mMatch = MatchesPattern(result1.BSSID.Replace(":", string.Empty));
                    }
                    else if (FilterField == "APName")
                    {
                        mMatch = MatchesPattern(result1.APName);
                    }
                    else if (FilterField == "Annotation")
                    {
                        mMatch = MatchesPattern(result1.Annotation);
                    }
                    else if (FilterField == "Security")
                    {
                        mMatch = MatchesPattern(result1.Security);
                    }
                }

                // The network is shown only when all three stages pass. A FilterField outside the
                // listed names leaves mMatch true.
                return (mFilter && str && mMatch);
            }
            catch (Exception ex)
            {
                // After logging, control falls through to return false, which hides the item.
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }

            return false;
        }

        /// <summary>
        /// Tests one value against every keyword in FilterValues, using FilterField to decide how
        /// BSSID keywords are cleaned. Plain keywords include: the first one that matches returns
        /// true at once. Keywords starting with "!" exclude. For example, with {"!guest*"}, "Home"
        /// returns true and "guest1" returns false. With {"home*"} alone, "Office" returns false. A
        /// plain match returns true even if an earlier "!" keyword also matched.
        /// </summary>
        private static bool MatchesPattern(string value)
        {
            string mKeyword;
            try
            {
                var flag = false;
                // flag records that at least one "!" keyword was seen. mLet stays true until one
                // of those "!" keywords matches.
                var mLet = true;

                foreach (var result in FilterValues)
                {
                    mKeyword = result;
                    // Each keyword is made to contain the StringTable entry, which is appended
                    // when absent.
                    if (!mKeyword.Contains(StringTable.Get(1626842379)))
                    {
                        mKeyword += StringTable.Get(1626842379);
                    }

                    // The leading "!" is recorded first. After that, every "!" in the keyword is
                    // removed, not only the leading one.
                    var mStar = mKeyword.StartsWith("!");
                    mKeyword = mKeyword.Replace("!", string.Empty);

                    // BSSID keywords lose ":", "-", "." and "`", so that any of these separator
                    // styles can be compared with the colon-free BSSID.
                    if (FilterField == "BSSID")
                    {
                        mKeyword = mKeyword.Replace(":", string.Empty).Replace("-", string.Empty).Replace(".", string.Empty).Replace("`", string.Empty);
                    }

                    // A keyword that is nothing but the appended entry, such as an empty or
                    // "!"-only entry, is skipped.
                    if (mKeyword != StringTable.Get(1626842379))
                    {
                        // A case-insensitive WildcardRegex is built for each keyword on every
                        // call.
                        var regex = new WildcardRegex(mKeyword, RegexOptions.IgnoreCase);

                        if (mStar)
                        {
                            flag = true;
                            if (regex.IsMatch(value))
                            {
                                mLet = false;
                            }
                        }
                        else
                        {
                            if (regex.IsMatch(value))
                            {
                                return true;
                            }
                        }
                    }
                }

                // Reached when no plain keyword matched. The result is true only when "!" keywords
                // were present and none of them matched.
                if (flag && mLet)
                {
                    return true;
                }

                return false;
            }
            catch
            {
            }


            // Reached only after an exception, which is swallowed without logging. The value is
            // then treated as not matching.
            return false;
        }

        /// <summary>
        /// Brings the grid's selection back to the runtime context's current network after the view
        /// changes. When that network is no longer among the view's records, for example because it
        /// was filtered out, it is cleared from both the context and the grid.
        /// </summary>
        private static void SyncSelection()
        {
            try
            {
                if (WinFiApp.GetRuntimeContext().Network != null)
                {
                    // Searches only the records in the current view, comparing each record's data
                    // with the stored network using ==.
                    var mRecord = DataGrid.View.Records.Where(record => record.Data as WiFi_Model == WinFiApp.GetRuntimeContext().Network).FirstOrDefault();

                    if (mRecord == null)
                    {
                        // EventsEnabled is cleared while the context and the grid selection are
                        // changed, then set back afterward.
                        EventsEnabled = false;
                        WinFiApp.GetRuntimeContext().Network = null;
                        DataGrid.SelectedItem = null;
                        EventsEnabled = true;
                    }
                    else
                    {
                        EventsEnabled = false;
                        // The data is first resolved to a grid row index, which is then turned
                        // into a record index for SelectedIndex.
                        var index = GridIndexResolver.ResolveToRowIndex(DataGrid, mRecord.Data);
                        DataGrid.SelectedIndex = GridIndexResolver.ResolveToRecordIndex(DataGrid, index);
                        EventsEnabled = true;
                    }
                }
                else
                {
                    // With no current network, only the grid selection is cleared, and
                    // EventsEnabled is left untouched.
                    DataGrid.SelectedItem = null;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }


        /// <summary>
        /// Finds the record in the current view whose WiFi_Model.ID equals recordId. If no visible
        /// record has that ID, nothing changes.
        /// </summary>
        public static void SelectRecordByIndex(int recordId)
        {
            try
            {
                var result = DataGrid.View.Records
                    .Where(record =>
                    {
                        var config = record.Data as WiFi_Model;
                        return config != null && config.ID == recordId;
                    })
                    .FirstOrDefault();

                if (result != null)
                {
                    // The order matters: Network must be set before InitializeServices and
                    // SyncSelection, because SyncSelection selects whatever Network holds.
                    WinFiApp.GetRuntimeContext().Network = (WiFi_Model)result.Data;
                    InitializeServices();
                    SyncSelection();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Turns on dropping onto the page and subscribes OnFileDrop, but only when
        /// ActivationLevel2 returns 2.
        /// </summary>
        private void EnableDragDrop()
        {
            try
            {
                if (LicenseActivator.ActivationLevel2() == 2)
                {
                    this.AllowDrop = true;
                    this.Drop += OnFileDrop;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Builds a 50 by 50 cursor from one of three images chosen by name. Any other name leaves
        /// ImageSource null, so the Image used for the cursor has no source.
        /// </summary>
        private System.Windows.Input.Cursor CreateSignalCursor(string name)
        {
            var image = new ImageBrush();

            if (name == "edCXAE4")
            {
                image.ImageSource = new BitmapImage(new Uri("QqLCHCxiinvg.EBqyrQt", UriKind.RelativeOrAbsolute));
            }
            else
            {
                if (name == "GrC0H2d6ngnvn")
                {
                    image.ImageSource =
                        new BitmapImage(new Uri("2sbA9qoEiemy_zDE7ir.KthJ8su", UriKind.RelativeOrAbsolute));
                }
                else
                {
                    if (name == "l7T72enbEntKc")
                    {
                        image.ImageSource = new BitmapImage(new Uri(
                            "Q0hLqDQYi3k8G5uHJtnJ[14ltYhQRHcxyst.ngnkur", UriKind.RelativeOrAbsolute));
                    }
                }
            }

            var img = new System.Windows.Controls.Image();
            img.Source = image.ImageSource;
            img.Height = 50;
            img.Width = 50;
            // CursorFactory.FromElement turns the sized Image element into the cursor.
            var cur = CursorFactory.FromElement(img);

            return cur;
        }

        /// <summary>
        /// Clearing SearchText stops OnMouseMoveDrag from starting a drag, because a drag needs
        /// non-empty text.
        /// </summary>
        private void ResetDragSource(object sender, DragEventArgs e)
        {
            SearchText = string.Empty;
        }

        /// <summary>
        /// Setting IsSearchPending makes OnGiveFeedback skip NormalCursor and clear SearchText on
        /// its next call.
        /// </summary>
        private void MarkDragCanceled(object sender, MouseButtonEventArgs e)
        {
            IsSearchPending = true;
        }

        /// <summary>
        /// Starts a drag out of the grid when the left button is held, the pointer has moved more
        /// than ItemsPerPage in either axis from dragStartPoint, and SearchText is set. For
        /// example, with ItemsPerPage 5, a move from (100,100) to (106,100) has an X offset of 6,
        /// which is more than 5.
        /// </summary>
        private void OnMouseMoveDrag(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Both points are measured in the same coordinate space so that their difference
                // is the distance the mouse has moved.
                dragCurrentPoint = e.GetPosition(null);
                dragOffset = dragStartPoint - dragCurrentPoint;
                if ((e.LeftButton == MouseButtonState.Pressed)
                    && ((Math.Abs(dragOffset.X) > ItemsPerPage) || (Math.Abs(dragOffset.Y) > ItemsPerPage)) && SearchText != string.Empty)
                {
                    var dataString = new[] { SearchText };
                    // The payload is SearchText as a single-entry FileDrop list, offered only for
                    // copying.
                    var dataObject = new DataObject(DataFormats.FileDrop, dataString);
                    // DoDragDrop does not return until the drag-and-drop operation finishes.
                    DragDrop.DoDragDrop(DataGrid, dataObject, DragDropEffects.Copy);
                }
                else
                {
                    // Releasing the button without dragging discards the pending text.
                    if (e.LeftButton == MouseButtonState.Released)
                    {
                        SearchText = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// During a drag, NormalCursor is shown only for a copy effect while no search is pending.
        /// Any other state clears SearchText. The event is marked handled in both cases.
        /// </summary>
        private void OnGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            try
            {
                if (e.Effects == DragDropEffects.Copy && !IsSearchPending)
                {
                    Mouse.SetCursor(NormalCursor);
                }
                else
                {
                    SearchText = string.Empty;
                }

                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Accepts a drop only when copying is allowed, the data is a FileDrop, and it holds
        /// exactly one path. A drop of several files does nothing. The extension decides the
        /// action: one extension starts a replay, and three others open ChannelPickerWindow before
        /// the file is loaded.
        /// </summary>
        private void OnFileDrop(object sender, DragEventArgs e)
        {
            try
            {
                string mFilepath;
                if ((e.AllowedEffects & DragDropEffects.Copy) != 0)
                {
                    if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    {
                        // "FileDrop" is the same format name as DataFormats.FileDrop, which was
                        // tested just above.
                        var mData1 = (string[])e.Data.GetData("FileDrop");
                        if (mData1 != null)
                        {
                            if (mData1.Length == 1)
                            {
                                mFilepath = mData1[0];

                                // The extension checks use the lower-cased path, so they ignore
                                // letter case.
                                if (mFilepath.ToLower().EndsWith(StringTable.Get(1626863020)))
                                {
                                    StartReplay(mFilepath);
                                }
                                else if (mFilepath.ToLower().EndsWith(StringTable.Get(1626851640)) || mFilepath.ToLower().EndsWith(StringTable.Get(1626851636)) || mFilepath.ToLower().EndsWith(StringTable.Get(1626851586)))
                                {
                                    // A missing file is ignored silently. The replay branch above
                                    // does no existence check of its own.
                                    if (File.Exists(mFilepath))
                                    {
                                        var picker = new ChannelPickerWindow();
                                        picker.Owner = MainWindow2.GetCurrent();
                                        // ShowDialog blocks until the picker closes, so the static
                                        // state read next holds the user's choice.
                                        picker.ShowDialog();

                                        // The file is opened only if the picked option is
                                        // non-null, non-empty and not equal to the excluded
                                        // StringTable value. Otherwise the source selection is
                                        // reset.
                                        if (ChannelPickerWindow.GetState().GetOption() != null && ChannelPickerWindow.GetState().GetOption() != StringTable.aca(1626804649) && ChannelPickerWindow.GetState().GetOption() != string.Empty)
                                        {
                                            OpenFileWithSettings(mFilepath, ChannelPickerWindow.GetState());
                                        }
                                        else
                                        {
                                            ResetSourceSelection();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Window procedure hook added in OnScrollViewerLoaded. It sees messages for the whole
        /// window and acts only on WM_MOUSEHWHEEL (0x20E), the horizontal wheel.
        /// </summary>
        private IntPtr HandleWindowMessage(IntPtr hwnd, int message, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                int mMsg = message;
                switch (mMsg)
                {
                    case 0x20E:
                        {
                            // The high word of wParam carries the wheel delta, and the short cast
                            // makes it signed. For example, a high word of 0xFF88 becomes -120,
                            // which lowers the horizontal offset.
                            int mDelta = (short)GetHighWord(wParam);

                            ScrollHorizontally(mDelta);

                            // Returns a non-zero value for this message. All other messages, and
                            // the exception path, return IntPtr.Zero.
                            return new IntPtr(1);
                        }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Returns bits 16 to 31 as an unsigned value from 0 to 65535. On 64-bit, the long is cast
        /// to int first, which keeps only its low 32 bits. For example, 0xFF880000 gives 0xFF88.
        /// </summary>
        private static int GetHighWord(IntPtr param)
        {
            int mWparamValue = IntPtr.Size == 8 ? (int)param.ToInt64() : param.ToInt32();
            int mDelta = (mWparamValue >> 16) & 0xffff;

            return mDelta;
        }

        /// <summary>
        /// Returns the low 16 bits of the value, from 0 to 65535, with no sign applied.
        /// </summary>
        private static int GetLowWord(IntPtr param)
        {
            int mLparamValue = param.ToInt32();
            int mMouseX = mLparamValue & 0xffff;

            return mMouseX;
        }

        /// <summary>
        /// Moves ScrollHost by the raw wheel delta, but only while the mouse is over it. The hook
        /// receives window-wide messages, so the IsMouseOver check keeps wheel input elsewhere in
        /// the window from scrolling this view. Exceptions are swallowed.
        /// </summary>
        private void ScrollHorizontally(int delta)
        {
            try
            {
                if (ScrollHost != null)
                {
                    var mMouse = ScrollHost.IsMouseOver;

                    if (mMouse)
                    {
                        ScrollHost.ScrollToHorizontalOffset(ScrollHost.HorizontalOffset + delta);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the loaded ScrollViewer for ScrollHorizontally and hooks HandleWindowMessage into
        /// the window that hosts it. When the viewer has no HwndSource, no hook is added.
        /// </summary>
        private void OnScrollViewerLoaded(object sender, System.EventArgs e)
        {
            try
            {
                ScrollHost = (ScrollViewer)sender;

                var source = System.Windows.PresentationSource.FromVisual(ScrollHost) as HwndSource;
                source?.AddHook(HandleWindowMessage);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restores the analyzer's tool windows from the saved layout. ProgressHost is bound to the
        /// saved docked window and loads its tabs. A DetachedWindow is opened for each saved
        /// external location, and ApplyLayout is then registered to run on ProgressHost status
        /// changes.
        /// </summary>
        private void InitializeToolWindows()
        {
            try
            {
                DetailGrid = ChartHostGrid;
                // KeepWindowOpen is set before the host window and its tabs are loaded.
                ProgressHost.KeepWindowOpen = true;

                ProgressHost.SetHostWindow(WinFiApp.GetSettingsHost().GetSettings().Layout.ToolWindow_Analyzer);
                ProgressHost.LoadTabsFromWindow();

                foreach (var mLocation in WinFiApp.GetSettingsHost().GetSettings().Layout.ExternalToolWindows_Analyzer)
                {
                    var mWindow = new DetachedWindow(mLocation);
                    mWindow.Show();
                }

                ProgressHost.AddStatusChangedHandler(_ => ApplyLayout());
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
    }
}
