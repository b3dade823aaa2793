/*
 * Merges one batch of scan results into the analyzer's network list and refreshes the grid that
 * shows it. RefreshScanResults first ages the networks that are missing from the current hash
 * list. It then removes those past the configured timeout or absent from replayed results, and
 * updates matched networks or adds new ones built from each BeaconInfo. Outside Replay mode it
 * then restyles unreachable rows and recomputes averages from each network's history. The grid is
 * held between BeginInit and EndInit for the whole pass, and the UI-side callbacks and
 * DelegateCache actions are queued on the WPF dispatcher rather than run inline.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using WinFi;
using WinFi.helper;

namespace Spectrum.Views
{
    public sealed partial class AnalyzerPage
    {
        /// <summary>
        /// When a cell is being edited or the grid is being resized, the method leaves the list
        /// untouched, but the started and finished callbacks are queued in every case. A null
        /// results collection only disables the replay check and the add/update pass. The aging,
        /// removal, restyling and averaging steps still run.
        /// </summary>
        public static void RefreshScanResults(ObservableCollection<BeaconInfo> results, bool blackbox)
        {
            // Logged before the editing check, so skipped passes are logged too.
            WinFiApp.LogMessage(logSource, StringTable.Get(1626801752), StringTable.Get(1626861987));
            // Both flags are cleared before OnRefreshStarted is queued. BeginInvoke returns at
            // once, so OnRefreshStarted runs whenever the dispatcher reaches it, not necessarily
            // before the work below.
            var callbacks = new ScanCallbacks();
            callbacks.FirstFlag = false;
            callbacks.SecondFlag = false;
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(callbacks.OnRefreshStarted));

            // Editing or resizing skips the entire update, including the FrameCount increment and
            // the queued Reload and Reset actions.
            if (!IsEditingCell && !IsResizing)
            {
                // Tracks whether BeginInit has been called without a matching EndInit, so the
                // finally block can close it after an exception.
                bool initStarted = false;
                try
                {
                    // Every LastSeen, FirstSeen and history timestamp written in this pass comes
                    // from GetLastUpdate, so they all share this single value.
                    WinFiApp.SetLastUpdate(DateTime.Now.ToLocalTime());
                    // The ContainsKey check keeps Add from throwing if this frame number already
                    // has an entry; in that case the earlier recorded time is kept.
                    if (!LastSeenTimes.ContainsKey(FrameCount))
                    {
                        LastSeenTimes.Add(FrameCount, WinFiApp.GetLastUpdate());
                    }

                    // BeginInit defers grid updates while the list is reshaped. initStarted is set
                    // only after the call returns, so a BeginInit that throws is not paired with
                    // an EndInit.
                    DataGrid.BeginInit();
                    initStarted = true;

                    // Unreachable timeout setting mapped to minutes
                    var dataGridSettings = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid;
                    // Setting values 1 to 7 map to 1, 2, 3, 5, 10, 15 and 180 minutes. Any other
                    // value leaves 0, which below means unreachable networks are removed without
                    // waiting. For example, a setting of 4 gives 5 minutes.
                    int timeoutMinutes = 0;
                    if (dataGridSettings.UnreachableTimeout == 1)
                    {
                        timeoutMinutes = 1;
                    }
                    else if (dataGridSettings.UnreachableTimeout == 2)
                    {
                        timeoutMinutes = 2;
                    }
                    else if (dataGridSettings.UnreachableTimeout == 3)
                    {
                        timeoutMinutes = 3;
                    }
                    else if (dataGridSettings.UnreachableTimeout == 4)
                    {
                        timeoutMinutes = 5;
                    }
                    else if (dataGridSettings.UnreachableTimeout == 5)
                    {
                        timeoutMinutes = 10;
                    }
                    else if (dataGridSettings.UnreachableTimeout == 6)
                    {
                        timeoutMinutes = 15;
                    }
                    else if (dataGridSettings.UnreachableTimeout == 7)
                    {
                        timeoutMinutes = 180;
                    }

                    // The miss threshold comes from the same profile. With no timeout it is forced
                    // to 0, so any network missing from this scan is flagged unreachable at once,
                    // because a count of at least 1 is always >= 0.
                    int unreachableCounter = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.UnreachableCounter;
                    if (timeoutMinutes == 0)
                    {
                        unreachableCounter = 0;
                    }

                    // Mark the networks that were not detected in this scan
                    foreach (WiFi_Model network in DataSource.WiFiList)
                    {
                        // HashCode_List is a single string, and a network counts as present when
                        // the text of its HashCode occurs anywhere in it. A missing network's
                        // count grows by one per pass, and it becomes unreachable once the count
                        // reaches the threshold. With a threshold of 3 it is flagged on the third
                        // consecutive miss, and a sighting resets both the count and the flag.
                        string hashList = WinFiApp.GetViewState().HashCode_List;
                        if (!hashList.Contains(network.HashCode.ToString()))
                        {
                            network.UnreachableCount = network.UnreachableCount + 1;
                            network.IsUnreachable = network.UnreachableCount >= unreachableCounter;
                        }
                        else
                        {
                            network.IsUnreachable = false;
                            network.UnreachableCount = 0;
                        }
                    }

                    // Networks to delete are gathered first and removed only after every pass over
                    // DataSource.WiFiList below has finished. A network can be gathered by more
                    // than one of the following checks.
                    var staleNetworks = new ObservableCollection<WiFi_Model>();
                    // In Replay mode, every unreachable network still absent from the hash list is
                    // gathered here, with no time limit.
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Replay)
                    {
                        foreach (WiFi_Model network in DataSource.WiFiList)
                        {
                            if (network.IsUnreachable)
                            {
                                string hashList = WinFiApp.GetViewState().HashCode_List;
                                if (!hashList.Contains(network.HashCode.ToString()))
                                {
                                    staleNetworks.Add(network);
                                }
                            }
                        }
                    }

                    // With no timeout, or in Replay mode, unreachable missing networks are dropped
                    // right away. Otherwise a network must also have gone unseen for the whole
                    // timeout. With 5 minutes, a network last seen 6 minutes ago is gathered,
                    // while one seen 4 minutes ago stays in the list and is restyled as
                    // unreachable further down.
                    if (timeoutMinutes == 0 || WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Replay)
                    {
                        foreach (WiFi_Model network in DataSource.WiFiList)
                        {
                            if (network.IsUnreachable)
                            {
                                string hashList = WinFiApp.GetViewState().HashCode_List;
                                if (!hashList.Contains(network.HashCode.ToString()))
                                {
                                    staleNetworks.Add(network);
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (WiFi_Model network in DataSource.WiFiList)
                        {
                            string hashList = WinFiApp.GetViewState().HashCode_List;
                            if (!hashList.Contains(network.HashCode.ToString()))
                            {
                                if (network.IsUnreachable)
                                {
                                    // TotalMinutes is fractional, so a gap of 4.9 minutes stays
                                    // below a 5-minute limit and the network is kept.
                                    if (DateTime.Now.Subtract(network.LastSeen).TotalMinutes >= timeoutMinutes)
                                    {
                                        staleNetworks.Add(network);
                                    }
                                }
                            }
                        }
                    }

                    // When replaying without blackbox, every listed network that no beacon in
                    // results matches is also removed, whatever its unreachable state. With null
                    // results this check is skipped and removes nothing.
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Replay && !blackbox)
                    {
                        if (results != null)
                        {
                            // Networks missing from the replayed results are dropped
                            foreach (WiFi_Model network in DataSource.WiFiList)
                            {
                                // A fresh matcher per network carries that network into
                                // MatchesNetworkHash, which FirstOrDefault calls for each beacon
                                // until one is accepted. A null result means the network has no
                                // beacon in this batch.
                                var matcher = new ExistingItemMatcher();
                                matcher.TargetNetwork = network;
                                BeaconInfo match = results.FirstOrDefault(matcher.MatchesNetworkHash);
                                if (match == null)
                                {
                                    staleNetworks.Add(matcher.TargetNetwork);
                                }
                            }
                        }
                    }

                    foreach (WiFi_Model stale in staleNetworks)
                    {
                        DataSource.RemoveNetwork(stale);
                    }

                    // Each beacon either replaces the data of a listed network or becomes a new
                    // network. This runs after the stale networks have been passed to
                    // RemoveNetwork.
                    if (results != null)
                    {
                        foreach (BeaconInfo beacon in results)
                        {
                            var entry = new CurrentEntryCapture();
                            entry.TargetEntry = beacon;
                            // A fresh capture per beacon carries it into MatchesEntryHash, which
                            // FirstOrDefault calls on each listed network until one is accepted. A
                            // null result sends the beacon down the add path.
                            WiFi_Model existing = DataSource.WiFiList.FirstOrDefault(entry.MatchesEntryHash);

                            if (existing != null)
                            {
                                // The connected flag can only be set outside Replay mode.
                                // Connected_MAC must be non-empty and equal the beacon's BSSID
                                // text under C# string equality, which is ordinal and
                                // case-sensitive. A null BSSID gives null here and never matches.
                                bool connected = false;
                                if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode != AnalyzerMode.Replay)
                                {
                                    if (!string.IsNullOrEmpty(WinFiApp.GetViewState().Connected_MAC) && WinFiApp.GetViewState().Connected_MAC == beacon.BSSID?.ToString())
                                    {
                                        connected = true;
                                    }
                                }

                                double minRate = beacon.MinMCS;
                                double maxRate = beacon.MaxMCS;
                                // The replacement model is built from the beacon alone, except
                                // Vendor, which is copied from the existing entry. History,
                                // FirstSeen, MacAge, Annotation and the min, max and average
                                // fields are not set here. Width and band labels follow the same
                                // chains as the add path below.
                                var updated = new WiFi_Model
                                {
                                    Timestamp = beacon.GetElapsedTime(),
                                    TimeStampValue = beacon.GetBeaconDuration(),
                                    HostTimeStampValue = beacon.GetHostTicks(),
                                    BSSEntry = beacon.GetBssEntry(),
                                    Packet = beacon.GetPacket(),
                                    ProtectionMode = beacon.ProtectionMode,
                                    DtimPeriod = beacon.DtimPeriod,
                                    BarkerPreamble = beacon.BarkerPreamble,
                                    HashCode = beacon.GetIdHash(),
                                    CapabilityBits = beacon.GetFlagBits(),
                                    CapabilityBytes = beacon.GetCapabilityBytes(),
                                    RSSIVisibility = Visibility.Visible,
                                    LinkQualityVisibility = Visibility.Visible,
                                    SNRVisibility = Visibility.Visible,
                                    ChannelUtilizationVisibility = Visibility.Visible,
                                    Amendments_d = beacon.Amendments_d,
                                    Amendments_e = beacon.Amendments_e,
                                    Amendments_h = beacon.Amendments_h,
                                    Amendments_i = beacon.Amendments_i,
                                    Amendments_k = beacon.Amendments_k,
                                    Amendments_r = beacon.Amendments_r,
                                    Amendments_s = beacon.Amendments_s,
                                    Amendments_v = beacon.Amendments_v,
                                    Amendments_w = beacon.Amendments_w,
                                    GuardInterval = beacon.GuardInterval,
                                    APName = beacon.APName,
                                    APModel = beacon.APModel,
                                    Amendments = beacon.Amendments,
                                    IeSettings = beacon.GetSettings(),
                                    ieee80211_w = beacon.ieee80211_w,
                                    MaxPower = beacon.MaxPower,
                                    MinPower = beacon.MinPower,
                                    ieee80211_v = beacon.ieee80211_v,
                                    ieee80211_k = beacon.ieee80211_k,
                                    ieee80211_r = beacon.ieee80211_r,
                                    CenterChannel = beacon.CenterChannel,
                                    SecondaryChannel = beacon.GetChannelOffset(),
                                    ChannelWidth = beacon.Width,
                                    ChannelWidthString = beacon.Width == 1 ? StringTable.Get(1626818655) :
                                        beacon.Width == 2 ? StringTable.Get(1626820142) :
                                        beacon.Width == 3 ? StringTable.Get(1626820563) :
                                        beacon.Width == 4 ? StringTable.Get(1626820549) :
                                        beacon.Width == 5 ? StringTable.Get(1626820597) : StringTable.Get(1626820601),
                                    BeaconPeriod = beacon.BeaconPeriod,
                                    InformationElements = beacon.GetInformationElements(),
                                    BSSLoad = beacon.GetBssLoadPresent() ? Visibility.Visible : Visibility.Collapsed,
                                    Country = beacon.Country != null ? beacon.Country : string.Empty,
                                    Stations = beacon.Stations,
                                    ChannelUtilization = beacon.ChannelUtilization,
                                    LastSeen = WinFiApp.GetLastUpdate(),
                                    Vendor = existing.Vendor,
                                    Band = beacon.GetCenterFrequency() >= 5955u ? StringTable.Get(1626801827) :
                                        beacon.CenterChannel <= 14 ? StringTable.Get(1626847191) : StringTable.Get(1626820150),
                                    SSID = beacon.GetSsid(),
                                    BSSID = beacon.BSSID != null ? beacon.BSSID.ToString() : string.Empty,
                                    RSSI = beacon.GetRssi(),
                                    LinkQuality = beacon.GetSignalStrength(),
                                    Frequency = beacon.GetCenterFrequency(),
                                    CenterFrequency = beacon.GetCenterFrequency().ToString() + StringTable.Get(1626820157),
                                    MinMCS = minRate.ToString() + StringTable.Get(1626820098),
                                    MaxMCS = maxRate.ToString() + StringTable.Get(1626820098),
                                    MinMCSValue = beacon.MinMCS,
                                    MaxMCSValue = beacon.MaxMCS,
                                    Type80211String = beacon.Type80211String,
                                    Security = beacon.Security,
                                    GroupCipher = beacon.GroupCipher,
                                    PairwiseCipher = beacon.PairwiseCipher,
                                    AKMSuite = beacon.AKMSuite,
                                    BSSType = beacon.GetInformationText(),
                                    Connected = connected,
                                    RSSIColor = StringTable.Get(1626863780),
                                    SNRColor = StringTable.Get(1626863757),
                                    SignalColor = StringTable.Get(1626863763),
                                    UtilizationColor = StringTable.Get(1626863859),
                                    FontColor = connected ? StringTable.Get(1626863670) : StringTable.Get(1626863722),
                                    Secured = beacon.Security != string.Empty,
                                    SecuredIconVisibility = beacon.Security == StringTable.Get(1626819420)
                                        ? Visibility.Visible
                                        : Visibility.Collapsed,
                                    SNR = beacon.SNR,
                                    Noise = beacon.Noise,
                                    Gen = beacon.Gen,
                                    Streams = beacon.Streams,
                                    BasicRateSet = beacon.BasicRateSet,
                                    SupportedRates = WlanHelpers.FormatSupportedRates(beacon.GetSupportedRates()),
                                    SupportedRatesBasics = WlanHelpers.FormatBasicRates(beacon.GetSupportedRates()),
                                    SupportedRatesNonBasics = WlanHelpers.FormatNonBasicRates(beacon.GetSupportedRates()),
                                };
                                // The existing entry itself is not modified here. Only its Vendor
                                // was read, and the freshly built object is what
                                // DataSource.UpdateNetwork receives.
                                DataSource.UpdateNetwork(updated);
                            }
                            else
                            {
                                bool connected = false;
                                if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode != AnalyzerMode.Replay)
                                {
                                    if (!string.IsNullOrEmpty(WinFiApp.GetViewState().Connected_MAC) && WinFiApp.GetViewState().Connected_MAC == beacon.BSSID?.ToString())
                                    {
                                        connected = true;
                                    }
                                }

                                // Four series keyed by scan time, indexed 0 to 3 as labelled, each
                                // seeded with this beacon's first reading. The averaging passes at
                                // the end read the same indices.
                                var history = new Dictionary<int, Dictionary<DateTime, int>>();
                                history.Add(0, new Dictionary<DateTime, int>()); // RSSI
                                history.Add(1, new Dictionary<DateTime, int>()); // SNR
                                history.Add(2, new Dictionary<DateTime, int>()); // Link Quality
                                history.Add(3, new Dictionary<DateTime, int>()); // Channel Utilization
                                history[0].Add(WinFiApp.GetLastUpdate(), beacon.GetRssi());
                                history[1].Add(WinFiApp.GetLastUpdate(), beacon.SNR);
                                history[2].Add(WinFiApp.GetLastUpdate(), beacon.GetSignalStrength());
                                history[3].Add(WinFiApp.GetLastUpdate(), beacon.ChannelUtilization);

                                var added = new WiFi_Model();
                                added.Timestamp = beacon.GetElapsedTime();
                                added.TimeStampValue = beacon.GetBeaconDuration();
                                added.HostTimeStampValue = beacon.GetHostTicks();
                                added.BSSEntry = beacon.GetBssEntry();
                                added.Packet = beacon.GetPacket();
                                added.ProtectionMode = beacon.ProtectionMode;
                                added.DtimPeriod = beacon.DtimPeriod;
                                added.BarkerPreamble = beacon.BarkerPreamble;
                                added.HashCode = beacon.GetIdHash();
                                added.CapabilityBits = beacon.GetFlagBits();
                                added.CapabilityBytes = beacon.GetCapabilityBytes();
                                added.RSSIVisibility = Visibility.Visible;
                                added.LinkQualityVisibility = Visibility.Visible;
                                added.SNRVisibility = Visibility.Visible;
                                added.ChannelUtilizationVisibility = Visibility.Visible;
                                added.Amendments_d = beacon.Amendments_d;
                                added.Amendments_e = beacon.Amendments_e;
                                added.Amendments_h = beacon.Amendments_h;
                                added.Amendments_i = beacon.Amendments_i;
                                added.Amendments_k = beacon.Amendments_k;
                                added.Amendments_r = beacon.Amendments_r;
                                added.Amendments_s = beacon.Amendments_s;
                                added.Amendments_v = beacon.Amendments_v;
                                added.Amendments_w = beacon.Amendments_w;
                                added.GuardInterval = beacon.GuardInterval;
                                added.APName = beacon.APName;
                                added.APModel = beacon.APModel;
                                added.IeSettings = beacon.GetSettings();
                                added.Amendments = beacon.Amendments;
                                added.ieee80211_w = beacon.ieee80211_w;
                                added.MaxPower = beacon.MaxPower;
                                added.MinPower = beacon.MinPower;
                                added.ieee80211_v = beacon.ieee80211_v;
                                added.ieee80211_k = beacon.ieee80211_k;
                                added.ieee80211_r = beacon.ieee80211_r;
                                // In Replay mode the history is built but not assigned. The
                                // averaging passes below run only outside Replay, so they would
                                // not read it anyway.
                                if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode != AnalyzerMode.Replay)
                                {
                                    added.History = history;
                                }

                                added.CenterChannel = beacon.CenterChannel;
                                added.SecondaryChannel = beacon.GetChannelOffset();
                                added.ChannelWidth = beacon.Width;
                                // Width values 1 through 5 each pick their own table string; any
                                // other value, including 0, falls through to the last one. The
                                // update path uses the same chain.
                                added.ChannelWidthString = beacon.Width == 1 ? StringTable.Get(1626818655) :
                                    beacon.Width == 2 ? StringTable.Get(1626820142) :
                                    beacon.Width == 3 ? StringTable.Get(1626820563) :
                                    beacon.Width == 4 ? StringTable.Get(1626820549) :
                                    beacon.Width == 5 ? StringTable.Get(1626820597) : StringTable.Get(1626820601);
                                added.BeaconPeriod = beacon.BeaconPeriod;
                                added.InformationElements = beacon.GetInformationElements();
                                added.BSSLoad = beacon.GetBssLoadPresent() ? Visibility.Visible : Visibility.Collapsed;
                                added.Country = beacon.Country != null ? beacon.Country : string.Empty;
                                added.Stations = beacon.Stations;
                                added.ChannelUtilization = beacon.ChannelUtilization;
                                // Min, max and average for utilization, RSSI, SNR and link quality
                                // all start at this first reading, so a new row shows the same
                                // value in each of its three columns.
                                added.MinChannelUtilization = beacon.ChannelUtilization;
                                added.MaxChannelUtilization = beacon.ChannelUtilization;
                                added.AvgChannelUtilization = beacon.ChannelUtilization;
                                // FirstSeen is set only for new networks; the update path leaves
                                // it out of its replacement model.
                                added.FirstSeen = WinFiApp.GetLastUpdate();
                                added.LastSeen = WinFiApp.GetLastUpdate();
                                added.Connected = connected;
                                added.SSID = beacon.GetSsid();
                                // A null BSSID gets a table string here, while the update path
                                // uses an empty string. The vendor, MAC age and annotation lookups
                                // below still receive beacon.BSSID unchanged.
                                added.BSSID = beacon.BSSID != null ? beacon.BSSID.ToString() : StringTable.Get(1626801855);
                                added.Frequency = beacon.GetCenterFrequency();
                                added.CenterFrequency = beacon.GetCenterFrequency().ToString() + StringTable.Get(1626820157);
                                // The band is decided by the centre frequency first: 5955 or above
                                // picks one label regardless of channel. Otherwise channel 14 or
                                // below picks a second label and any higher channel a third. For
                                // example, a frequency of 5000 with channel 36 takes the third
                                // label.
                                added.Band = beacon.GetCenterFrequency() >= 5955u ? StringTable.Get(1626801827) :
                                    beacon.CenterChannel <= 14 ? StringTable.Get(1626847191) : StringTable.Get(1626820150);
                                added.RSSI = beacon.GetRssi();
                                added.AvgRSSI = beacon.GetRssi();
                                added.MinRSSI = beacon.GetRssi();
                                added.MaxRSSI = beacon.GetRssi();
                                added.SNR = beacon.SNR;
                                added.MinSNR = beacon.SNR;
                                added.MaxSNR = beacon.SNR;
                                added.AvgSNR = beacon.SNR;
                                added.Noise = beacon.Noise;
                                added.LinkQuality = beacon.GetSignalStrength();
                                added.MinLinkQuality = beacon.GetSignalStrength();
                                added.MaxLinkQuality = beacon.GetSignalStrength();
                                added.AvgLinkQuality = beacon.GetSignalStrength();
                                // Each rate is kept twice: as the raw double in the Value field
                                // and as a display string. The display string is the number
                                // formatted under the current culture followed by a table suffix,
                                // so 6.5 becomes "6.5" plus that suffix.
                                double minRate = beacon.MinMCS;
                                added.MinMCS = minRate.ToString() + StringTable.Get(1626820098);
                                double maxRate = beacon.MaxMCS;
                                added.MaxMCS = maxRate.ToString() + StringTable.Get(1626820098);
                                added.MinMCSValue = beacon.MinMCS;
                                added.MaxMCSValue = beacon.MaxMCS;
                                added.Type80211String = beacon.Type80211String;
                                added.Security = beacon.Security;
                                added.GroupCipher = beacon.GroupCipher;
                                added.PairwiseCipher = beacon.PairwiseCipher;
                                added.AKMSuite = beacon.AKMSuite;
                                added.BSSType = beacon.GetInformationText();
                                added.Gen = beacon.Gen;
                                // Secured is true for any Security text other than the empty
                                // string. The icon, however, shows only when Security equals one
                                // specific table string, so a secured network can still have its
                                // icon collapsed.
                                added.Secured = beacon.Security != string.Empty;
                                added.SecuredIconVisibility = beacon.Security == StringTable.Get(1626819420)
                                    ? Visibility.Visible
                                    : Visibility.Collapsed;
                                // Vendor, MAC age and annotation are looked up only when a network
                                // is first added. The update path copies Vendor from the existing
                                // entry and sets neither of the other two.
                                added.Vendor = AnalyzerStore.GetVendor(beacon.BSSID);
                                added.MacAge = AnalyzerCache.ResolveDate(beacon.BSSID);
                                added.Annotation = WinFiApp.Tracker.GetAnnotation(beacon.GetIdHash());
                                added.RSSIColor = StringTable.Get(1626863780);
                                added.SNRColor = StringTable.Get(1626863757);
                                added.SignalColor = StringTable.Get(1626863763);
                                added.UtilizationColor = StringTable.Get(1626863859);
                                added.FontColor = connected ? StringTable.Get(1626863670) : StringTable.Get(1626863722);
                                added.Streams = beacon.Streams;
                                added.BasicRateSet = beacon.BasicRateSet;
                                added.SupportedRates = WlanHelpers.FormatSupportedRates(beacon.GetSupportedRates());
                                added.SupportedRatesBasics = WlanHelpers.FormatBasicRates(beacon.GetSupportedRates());
                                added.SupportedRatesNonBasics = WlanHelpers.FormatNonBasicRates(beacon.GetSupportedRates());
                                DataSource.AddNetwork(added);
                            }
                        }
                    }

                    // Outside Replay, every network not marked connected is restyled according to
                    // its reachability. A null Connected counts as not connected, and connected
                    // networks keep whatever values the update gave them.
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode != AnalyzerMode.Replay)
                    {
                        foreach (WiFi_Model network in DataSource.WiFiList)
                        {
                            if (!network.Connected.GetValueOrDefault())
                            {
                                if (network.IsUnreachable)
                                {
                                    // An unreachable row leaves LastSeen as it was and gets table
                                    // colours different from those of reachable rows. Its live
                                    // readings are replaced by fixed values: RSSI -100, SNR 0 and
                                    // link quality 0. Utilization becomes -1 when BSS load was
                                    // advertised and -2 when not, and all four metric cells are
                                    // collapsed.
                                    network.LastSeen = network.LastSeen;
                                    network.FontColor = StringTable.Get(1626863694);
                                    network.RSSIColor = StringTable.Get(1626801804);
                                    network.SNRColor = StringTable.Get(1626801804);
                                    network.SignalColor = StringTable.Get(1626801804);
                                    network.UtilizationColor = StringTable.Get(1626801804);
                                    network.RSSI = -100;
                                    network.SNR = 0;
                                    if (network.BSSLoad == Visibility.Visible)
                                    {
                                        network.ChannelUtilization = -1;
                                    }
                                    else
                                    {
                                        network.ChannelUtilization = -2;
                                    }

                                    network.LinkQuality = 0;
                                    network.RSSIVisibility = Visibility.Collapsed;
                                    network.LinkQualityVisibility = Visibility.Collapsed;
                                    network.SNRVisibility = Visibility.Collapsed;
                                    network.ChannelUtilizationVisibility = Visibility.Collapsed;
                                }
                                else
                                {
                                    // A reachable row has its four metric cells shown again. A
                                    // network without BSS load gets utilization -2, the same value
                                    // used for unreachable rows without BSS load.
                                    network.RSSIVisibility = Visibility.Visible;
                                    network.LinkQualityVisibility = Visibility.Visible;
                                    network.SNRVisibility = Visibility.Visible;
                                    network.ChannelUtilizationVisibility = Visibility.Visible;
                                    if (network.BSSLoad == Visibility.Collapsed)
                                    {
                                        network.ChannelUtilization = -2;
                                    }
                                }
                            }
                        }
                    }

                    // Average RSSI calculation
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode != AnalyzerMode.Replay)
                    {
                        foreach (WiFi_Model network in DataSource.WiFiList)
                        {
                            // The average is the mean of every sample in the RSSI series, rounded
                            // with Math.Round's default to-even midpoint rule. For example,
                            // samples -60 and -61 sum to -121, giving -60.5, which rounds to -60.
                            // The count check avoids a zero-by-zero division for an empty series.
                            if (network.History != null && network.History[0].Count() > 0)
                            {
                                double count = 0d;
                                double sum = 0d;
                                foreach (KeyValuePair<DateTime, int> sample in network.History[0])
                                {
                                    count++;
                                    sum += sample.Value;
                                }

                                network.AvgRSSI = (int)Math.Round(sum / count, 0);
                            }
                        }
                    }

                    // Average SNR calculation
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode != AnalyzerMode.Replay)
                    {
                        foreach (WiFi_Model network in DataSource.WiFiList)
                        {
                            // Same mean and rounding as above, over series 1, the SNR samples;
                            // networks with no History are skipped.
                            if (network.History != null && network.History[1].Count() > 0)
                            {
                                double count = 0d;
                                double sum = 0d;
                                foreach (KeyValuePair<DateTime, int> sample in network.History[1])
                                {
                                    count++;
                                    sum += sample.Value;
                                }

                                network.AvgSNR = (int)Math.Round(sum / count, 0);
                            }
                        }
                    }

                    // Average Link Quality calculation
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode != AnalyzerMode.Replay)
                    {
                        foreach (WiFi_Model network in DataSource.WiFiList)
                        {
                            // Same mean and rounding over series 2, the link quality samples.
                            if (network.History != null && network.History[2].Count() > 0)
                            {
                                double count = 0d;
                                double sum = 0d;
                                foreach (KeyValuePair<DateTime, int> sample in network.History[2])
                                {
                                    count++;
                                    sum += sample.Value;
                                }

                                network.AvgLinkQuality = (int)Math.Round(sum / count, 0);
                            }
                        }
                    }

                    // Average Channel Utilization calculation
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode != AnalyzerMode.Replay)
                    {
                        foreach (WiFi_Model network in DataSource.WiFiList)
                        {
                            // Same mean and rounding over series 3, the channel utilization
                            // samples.
                            if (network.History != null && network.History[3].Count() > 0)
                            {
                                double count = 0d;
                                double sum = 0d;
                                foreach (KeyValuePair<DateTime, int> sample in network.History[3])
                                {
                                    count++;
                                    sum += sample.Value;
                                }

                                network.AvgChannelUtilization = (int)Math.Round(sum / count, 0);
                            }
                        }
                    }

                    // Reload is queued at normal priority before EndInit. initStarted is cleared
                    // first so that, if EndInit throws, the finally block does not call it a
                    // second time.
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(DelegateCache.Instance.Reload));
                    initStarted = false;
                    DataGrid.EndInit();
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and swallowed. The method still closes the grid init,
                    // increments FrameCount and queues Reset and the finished callback.
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
                finally
                {
                    if (initStarted)
                    {
                        DataGrid.EndInit();
                    }
                }

                // FrameCount advances once per pass that reached the try block, whether it
                // completed or failed, but never on a skipped pass. It becomes the LastSeenTimes
                // key at the start of the next pass.
                FrameCount++;
                try
                {
                    // Reset is queued after Reload, and because both use Normal priority, the
                    // dispatcher runs them in that order.
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(DelegateCache.Instance.Reset));
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }

            // Queued on every call, including skipped ones, so each queued OnRefreshStarted is
            // followed by an OnRefreshFinished.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(callbacks.OnRefreshFinished));
        }
    }
}
