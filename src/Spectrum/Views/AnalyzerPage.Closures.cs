using System;
using System.Collections.ObjectModel;
using System.Linq;
using WinFi;
using WinFi.Shared.MVVM;

namespace Spectrum.Views
{
    public sealed partial class AnalyzerPage
    {
        /// <summary>The page's cached delegates: file-name cleaning, and the grid's refresh after each scan.</summary>
        [Serializable]
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public static Func<string, char, string> RemoveInvalidChars;

            /// <summary>Replaces a character that a file name can't hold.</summary>
            public string ReplaceInvalidChar(string fileName, char invalid)
            {
                return fileName.Replace(invalid, '-');
            }

            /// <summary>After a scan: the quick-filter lists hold the values of the rows seen in it, the grid refilters and the status bar counts its rows.</summary>
            public void Reload()
            {
                foreach (WiFi_Model network in DataSource.WiFiList)
                {
                    Stamp(DataSource.QuickFilterSSID, network.SSID);
                    Stamp(DataSource.QuickFilterVendor, network.Vendor);
                    Stamp(DataSource.QuickFilterChannelWidth, network.ChannelWidthString);
                    Stamp(DataSource.QuickFilterSecurity, network.Security);
                    Stamp(DataSource.QuickFilterAccessPoint, network.BSSID);
                    QuickFilterModel_Type mode = DataSource.QuickFilterMode.FirstOrDefault(q => q.Value == network.Type80211String);
                    if (mode == null)
                    {
                        DataSource.QuickFilterMode.Add(mode = new QuickFilterModel_Type { Value = network.Type80211String });
                    }
                    mode.Filter = FrameCount;
                    QuickFilterModel_Numeric channel = DataSource.QuickFilterChannel.FirstOrDefault(q => q.Value == network.CenterChannel);
                    if (channel == null)
                    {
                        DataSource.QuickFilterChannel.Add(channel = new QuickFilterModel_Numeric { Value = network.CenterChannel });
                    }
                    channel.Filter = FrameCount;
                }
                AnalyzerPage.Instance.ApplyGridSortAndFilter();
                DataGrid.View?.RefreshFilter();
                UpdateStatusBar2();
            }

            private static void Stamp(ObservableCollection<QuickFilterModel> list, string value)
            {
                QuickFilterModel item = list.FirstOrDefault(q => q.Value == value);
                if (item == null)
                {
                    list.Add(item = new QuickFilterModel { Value = value });
                }
                item.Filter = FrameCount;
            }

            /// <summary>After a scan: the selected network stays selected, and the views of the grid's networks redraw.</summary>
            public void Reset()
            {
                SyncSelection();
                SetServicesActive(false);
            }
        }

        /// <summary>Hands a scan's results to the page on the UI thread.</summary>
        private sealed class NetworkCollectionCapture
        {
            public System.Collections.ObjectModel.ObservableCollection<BeaconInfo> NetworkItems;

            public void RefreshResults()
            {
                RefreshScanResults(NetworkItems, false);
            }
        }

        /// <summary>Shows a file or status message in the status bar on the UI thread.</summary>
        private sealed class FileNameCapture
        {
            public string FileName;
            public AnalyzerPage Page;

            public void ShowFileName()
            {
                Page.SetInterfaceState(FileName);
            }
        }

        /// <summary>Shows a scan message in the paused overlay on the UI thread.</summary>
        private sealed class HeaderCapture
        {
            public string HeaderText;
            public AnalyzerPage Page;

            public void ShowHeader()
            {
                Page.InfoLabelB.Text = HeaderText;
            }
        }
    }
}

/// <summary>Marks the start and end of a merge of scan results on the UI thread.</summary>
public sealed class ScanCallbacks
{
    public bool FirstFlag;
    public bool SecondFlag;

    public void OnRefreshStarted()
    {
        FirstFlag = true;
    }

    public void OnRefreshFinished()
    {
        SecondFlag = true;
    }
}

/// <summary>Finds a row's network among a scan's beacons.</summary>
public sealed class ExistingItemMatcher
{
    public WinFi.WiFi_Model TargetNetwork;

    public bool MatchesNetworkHash(BeaconInfo beacon)
    {
        return beacon.GetIdHash() == TargetNetwork.HashCode;
    }
}

/// <summary>Finds a beacon's row among the grid's networks.</summary>
public sealed class CurrentEntryCapture
{
    public BeaconInfo TargetEntry;

    public bool MatchesEntryHash(WinFi.WiFi_Model network)
    {
        return network.HashCode == TargetEntry.GetIdHash();
    }
}
