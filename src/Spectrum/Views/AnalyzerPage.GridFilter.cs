/*
 * Decides, for one row object, whether it stays visible, by combining three independent tests that
 * must all pass. The first test reads the checkbox flags and numeric thresholds of the view
 * profile selected by the current display mode. It drops networks whose security type, band, or
 * RSSI, SNR, link quality or channel utilization bracket is unchecked. The second test matches
 * column values against the page's delimited search strings, and the third hands one chosen field
 * to MatchesPattern. Settings are re-read on every call, so a changed profile takes effect on the
 * next evaluation without any cached state.
 */
using Syncfusion.UI.Xaml.Grid;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Spectrum.Views {
    public sealed partial class AnalyzerPage : Page {
        /// <summary>
        /// Static predicate that returns true to keep the item. Because it is static, SsidFilter,
        /// VendorFilter, FilterField, FilterValues and logSource must also be static members of the
        /// page. Any exception, including a failed cast, ends in the catch block and hides the
        /// item.
        /// </summary>
        private static bool MatchesFilter(object item) {
            try {
                // A direct cast, not "as": an item that is not a WiFi_Model throws
                // InvalidCastException, which is logged below, and the method returns false.
                WinFi.WiFi_Model network = (WinFi.WiFi_Model)item;
                // filter
                bool passesFilter = true;
                // Attribute filtering runs only when at least one checkbox in the current profile
                // is unchecked. With every box checked, passesFilter stays true and all criteria
                // groups are skipped.
                if((WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6 == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_RSSI == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_RSSI == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_RSSI == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_RSSI == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_SNR == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_SNR == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_SNR == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_SNR == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_Signal == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_Signal == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_Signal == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_Signal == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_ChannelUtilization == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_ChannelUtilization == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_ChannelUtilization == false ||
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_ChannelUtilization == false )) {
                    if (passesFilter) {
                        // security
                        if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks == false ||
                            WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks == false ||
                            WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks == false ||
                            WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks == false) {
                            // An empty Security string counts as an open network, so unchecking
                            // open networks hides every network with no security text.
                            if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks == false &&
                                network.Security == string.Empty) { passesFilter = false; }
                            // The complement of the previous test: any non-empty Security value
                            // counts as secured. Unchecking both open and secured therefore hides
                            // every network.
                            if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks == false &&
                                network.Security != string.Empty) { passesFilter = false; }
                            // Unreachable networks are identified only by the IsUnreachable flag,
                            // independent of their signal values.
                            if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks == false &&
                                network.IsUnreachable == true) { passesFilter = false; }
                            // A hidden network is recognised by its SSID being exactly equal to
                            // the HiddenSsidsText setting, the display text used for networks
                            // without a broadcast name. Changing that setting changes which rows
                            // this test catches.
                            if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks == false &&
                                network.SSID == WinFiApp.GetSettingsHost().GetSettings().HiddenSsidsText) { passesFilter = false; }
                        }
                        // band
                        if (passesFilter) {
                            // The band group runs only if the security group left the network in
                            // and at least one band box is unchecked. Each band compares
                            // network.Band for exact equality with a resource string. A Band value
                            // matching none of the three is never removed by this group.
                            if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 == false ||
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 == false ||
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6 == false) {
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 == false &&
                                    network.Band == ResourceStrings.aca(1626847191)) { passesFilter = false; }
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 == false &&
                                    network.Band == ResourceStrings.aca(1626820150)) { passesFilter = false; }
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6 == false &&
                                    network.Band == ResourceStrings.aca(1626801827)) { passesFilter = false; }
                            }
                        }
                        // RSSI
                        if (passesFilter) {
                            // RSSI, SNR, link quality and channel utilization each use one entry
                            // of Filter.Thresholds: index 0, 1, 2 and 3 in that order. Thresholds
                            // must therefore hold at least four entries, or the indexing throws
                            // and the item is hidden through the catch.
                            if ( WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_RSSI == false ||
                                 WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_RSSI == false ||
                                 WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_RSSI == false ||
                                 WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_RSSI == false) {
                                // RSSI thresholds are stored as positive magnitudes and negated
                                // here, because RSSI readings are negative dBm. For example, with
                                // Excellent_Start 50 and excellent unchecked, a network at -45 is
                                // hidden (-45 >= -50), while one at -55 is kept.
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_RSSI == false &&
                                    network.RSSI >= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[0].Excellent_Start * -1) { passesFilter = false; }
                                // A good bracket is the half-open range [-Good_End, -Good_Start).
                                // With example values Good_Start 50 and Good_End 60, an RSSI of
                                // -55 is hidden when good is unchecked, -50 is not, and -60 is.
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_RSSI == false &&
                                    network.RSSI < WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[0].Good_Start * -1 &&
                                    network.RSSI >= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[0].Good_End * -1) { passesFilter = false; }
                                // Same half-open pattern for the weak bracket, with Weak_Start as
                                // the exclusive upper edge after negation and Weak_End as the
                                // inclusive lower edge. Values falling between two brackets whose
                                // edges do not meet are never hidden.
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_RSSI == false &&
                                    network.RSSI < WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[0].Weak_Start * -1 &&
                                    network.RSSI >= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[0].Weak_End * -1) { passesFilter = false; }
                                // The poor bracket has no lower bound: anything strictly below
                                // -Poor_Start is hidden. With Poor_Start 80, -85 is hidden and -80
                                // is kept.
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_RSSI == false &&
                                    network.RSSI < WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[0].Poor_Start * -1) { passesFilter = false; }
                            }
                        }
                        // SNR
                        if (passesFilter) {
                            // SNR uses Thresholds[1] with the same bracket shape as RSSI. It is
                            // not negated, so higher stored values mean better SNR.
                            if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_SNR == false ||
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_SNR == false ||
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_SNR == false ||
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_SNR == false) {
                                // Excellent SNR is open-ended upward: SNR at or above
                                // Excellent_Start is hidden when excellent is unchecked. For
                                // example, with Excellent_Start 40, an SNR of 40 is hidden.
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_SNR == false &&
                                    network.SNR >= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[1].Excellent_Start) { passesFilter = false; }
                                // For example, with Good_Start 40 and Good_End 25, an SNR of 30
                                // falls in [25, 40) and is hidden when good is unchecked.
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_SNR == false &&
                                    network.SNR < WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[1].Good_Start &&
                                    network.SNR >= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[1].Good_End) { passesFilter = false; }
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_SNR == false &&
                                    network.SNR < WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[1].Weak_Start &&
                                    network.SNR >= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[1].Weak_End) { passesFilter = false; }
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_SNR == false &&
                                    network.SNR < WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[1].Poor_Start) { passesFilter = false; }
                            }
                        }
                        // SQ
                        if (passesFilter) {
                            // Link quality uses Thresholds[2] with the same higher-is-better
                            // comparisons as SNR. Its boxes are the *_Signal flags, not the RSSI
                            // flags.
                            if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_Signal == false ||
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_Signal == false ||
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_Signal == false ||
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_Signal == false) {
                                // Excellent link quality is any LinkQuality at or above
                                // Excellent_Start. Lower brackets are half-open ranges closed at
                                // their End value.
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_Signal == false &&
                                    network.LinkQuality >= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[2].Excellent_Start) { passesFilter = false; }
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_Signal == false &&
                                    network.LinkQuality < WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[2].Good_Start &&
                                    network.LinkQuality >= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[2].Good_End) { passesFilter = false; }
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_Signal == false &&
                                    network.LinkQuality < WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[2].Weak_Start &&
                                    network.LinkQuality >= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[2].Weak_End) { passesFilter = false; }
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_Signal == false &&
                                    network.LinkQuality < WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[2].Poor_Start) { passesFilter = false; }
                            }
                        }
                        // ChannelUtilization
                        if (passesFilter) {
                            // Channel utilization uses Thresholds[3] with the comparisons
                            // reversed, because lower utilization is better. Each bracket is open
                            // at its lower edge and closed at its upper edge.
                            if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_ChannelUtilization == false ||
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_ChannelUtilization == false ||
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_ChannelUtilization == false ||
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_ChannelUtilization == false) {
                                // Excellent covers everything at or below Excellent_Start. With
                                // Excellent_Start 20, a utilization of 20 is hidden when excellent
                                // is unchecked, and 21 is not.
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_ChannelUtilization == false &&
                                    network.ChannelUtilization <= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[3].Excellent_Start) { passesFilter = false; }
                                // A good bracket is the range (Good_Start, Good_End]. With example
                                // values 20 and 50, a utilization of 35 is hidden when good is
                                // unchecked, and 20 is not.
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_ChannelUtilization == false &&
                                    network.ChannelUtilization > WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[3].Good_Start &&
                                    network.ChannelUtilization <= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[3].Good_End) { passesFilter = false; }
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_ChannelUtilization == false &&
                                    network.ChannelUtilization > WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[3].Weak_Start &&
                                    network.ChannelUtilization <= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[3].Weak_End) { passesFilter = false; }
                                // Poor has no upper bound: anything strictly above Poor_Start is
                                // hidden. With Poor_Start 80, a utilization of 81 is hidden.
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_ChannelUtilization == false &&
                                    network.ChannelUtilization > WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[3].Poor_Start) { passesFilter = false; }
                            }
                        }
                    }
                }
                // search
                bool passesSearch = true;
                // Search runs when any of the seven column search strings is non-empty. A null
                // string also passes the != check, and its Contains call then throws, so the item
                // is hidden through the catch.
                if ( SsidFilter != string.Empty ||
                     VendorFilter != string.Empty ||
                     Ieee80211Filter != string.Empty ||
                     ChannelFilter != string.Empty ||
                     ChannelWidthFilter != string.Empty ||
                     SecurityFilter != string.Empty ||
                     AccessPointFilter != string.Empty  )
                {
                    // Each search string holds the accepted values, each wrapped between the same
                    // two resource-string delimiters. The network value is wrapped the same way
                    // before Contains is called, so that one value cannot match merely as a
                    // substring of another.
                    if ( SsidFilter != string.Empty ) { passesSearch = SsidFilter.Contains( ResourceStrings.aca(1626847665) + network.SSID + ResourceStrings.aca(1626847625) ); }
                    // Each later field is tested only while passesSearch is still true, so
                    // non-empty fields combine as AND and the first mismatch settles the result.
                    // CenterChannel is concatenated with the delimiters, so its string form is
                    // what gets matched.
                    if ( VendorFilter != string.Empty && passesSearch == true ) { passesSearch = VendorFilter.Contains( ResourceStrings.aca(1626847665) + network.Vendor + ResourceStrings.aca(1626847625) ); }
                    if ( Ieee80211Filter != string.Empty && passesSearch == true ) { passesSearch = Ieee80211Filter.Contains( ResourceStrings.aca(1626847665) + network.Type80211String + ResourceStrings.aca(1626847625) ); }
                    if ( ChannelFilter != string.Empty && passesSearch == true ) { passesSearch = ChannelFilter.Contains( ResourceStrings.aca(1626847665) + network.CenterChannel + ResourceStrings.aca(1626847625) ); }
                    if ( ChannelWidthFilter != string.Empty && passesSearch == true ) { passesSearch = ChannelWidthFilter.Contains( ResourceStrings.aca(1626847665) + network.ChannelWidthString + ResourceStrings.aca(1626847625) ); }
                    if ( SecurityFilter != string.Empty && passesSearch == true ) { passesSearch = SecurityFilter.Contains( ResourceStrings.aca(1626847665) + network.Security + ResourceStrings.aca(1626847625) ); }
                    if ( AccessPointFilter != string.Empty && passesSearch == true ) { passesSearch = AccessPointFilter.Contains( ResourceStrings.aca(1626847665) + network.BSSID + ResourceStrings.aca(1626847625) ); }
                }
                // custom
                bool passesCustom = true;
                if ( FilterValues != null )
                {
                    // FilterValues being non-null is what enables the custom test. FilterField,
                    // compared against resource strings, picks which single network property
                    // MatchesPattern sees. If FilterField equals none of them, passesCustom stays
                    // true.
                    if      ( FilterField == ResourceStrings.aca(1626847156) ) { passesCustom = MatchesPattern( network.SSID ); }
                    else if ( FilterField == ResourceStrings.aca(1626844801) ) { passesCustom = MatchesPattern( network.Vendor ); }
                    else if ( FilterField == ResourceStrings.aca(1626845139) ) { passesCustom = MatchesPattern( network.BSSID.Replace( ResourceStrings.aca(1626845480), string.Empty )); }
                    else if ( FilterField == ResourceStrings.aca(1626844880) ) { passesCustom = MatchesPattern( network.APName ); }
                    else if ( FilterField == ResourceStrings.aca(1626844606) ) { passesCustom = MatchesPattern( network.Annotation ); }
                    else if ( FilterField == ResourceStrings.aca(1626833067) ) { passesCustom = MatchesPattern( network.Security ); }
                }
                // The three tests are independent: a network must satisfy the checkbox criteria,
                // every active search field, and the custom pattern to stay visible.
                bool result = (passesFilter == true
                         && passesSearch == true
                         && passesCustom == true);
                return result;
            }
            catch (Exception ex) {
                // The exception is logged with the page's log source and the calling method's
                // name. The item is then reported as not matching, so a failure hides the row
                // instead of propagating out of the filter callback.
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                return false;
            }
        }
    }
}
