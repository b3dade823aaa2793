/*
 * Captures Wi-Fi beacons from a remote device. It opens an SSH shell, answers the login and
 * password prompts found in the shell output, and then writes commands that set monitor mode,
 * select a channel and start capture. It also opens a local udpdump pcap interface on port 2002
 * that is named after the device IP. The pcap callback appends radiotap packets to a shared list
 * under a lock. On each Tick, once the provider is active and ready, a scan walks the configured
 * channels, waits ChannelStayTime on each, parses a snapshot of the list into BeaconInfo entries
 * deduplicated by BSSID, and publishes them. Start must run first; capture begins only after shell
 * output containing "Raw" marks the session ready, and Stop sends an optional stop command,
 * releases the device and resets.
 */
using Renci.SshNet;
using Renci.SshNet.Common;
using SharpPcap;
using SharpPcap.LibPcap;
using PacketDotNet;
using PacketDotNet.Ieee80211;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Media.TextFormatting;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.Eventing.Reader;
using WinFi.Provider;


/// <summary>Reader_RAW-SSH</summary>
public sealed class SshMonitorProvider : CaptureProviderBase
{
    /// <summary>
    /// Created in Start. The login replies, capture commands and channel changes are all written
    /// through it, so it must exist before DataReceived or a scan runs.
    /// </summary>
    private ShellStream shellStream = null!;
    /// <summary>
    /// Set to true only when shell output contains "Raw". Start and Reset clear it, and Tick scans
    /// only while both this and Is_Active are true.
    /// </summary>
    private bool isReady = false;
    /// <summary>
    /// Accumulates shell output across DataReceived calls so that a prompt split over several
    /// chunks can still be matched. It is replaced with an empty builder after each match so the
    /// same prompt is not answered twice.
    /// </summary>
    private StringBuilder responseBuffer = new();
    /// <summary>
    /// Filled from the pcap capture callback and replaced for each channel by the scan; both sides
    /// lock on the list before touching it.
    /// </summary>
    private List<RawCapture> rawPackets = new();
    /// <summary>
    /// Assigned in StartRemoteCapture when the matching udpdump interface is found, and released in
    /// Stop.
    /// </summary>
    private LibPcapLiveDevice captureDevice;

    /// <summary>
    /// Beacons detected during the current scan
    /// </summary>
    public List<BeaconInfo> detectedNetworks = new();

    /// <summary></summary>
    public SshMonitorProvider(SSH_Config config) : base(config)
    {
        Device_Provider_Type = DeviceProviderType.RawNative;
    }


    public override void Initialize()
    {
        base.Initialize();
    }


    public override void Shutdown()
    {
        base.Shutdown();
    }


    public override void Start()
    {
        base.Start();

        try
        {
            // Interface off-line
            Is_Active = false;
            // Cleared so that Tick does not scan until the prompt exchange in DataReceived has
            // finished.
            isReady = false;

            // Event
            Event_Provider_Status_Updated(ProviderState.ConnectionStart);

            // SSH client
            SshClient = new SshClient(SSHConfig.IP, SSHConfig.Port, SSHConfig.User, SSHConfig.Password);

            // keep connection alive
            SshClient.KeepAliveInterval = TimeSpan.FromSeconds(30);
            // ASCII matches the encoding DataReceived uses to decode shell output.
            SshClient.ConnectionInfo.Encoding = Encoding.ASCII;

            // Connect to ssh (ShellStream gives us the option to respond to login/password prompts.)
            SshClient.Connect();
            // Opens an 80-column, 24-row terminal with a 1024-byte buffer. Its output is delivered
            // to DataReceived, which carries the start-up on from this point.
            shellStream = SshClient.CreateShellStream("Raw", 80, 24, 800, 600, 1024);
            shellStream.DataReceived += DataReceived;

            // Event
            Event_Provider_Status_Updated();

        }
        catch
        {
            // Any failure while creating or connecting the client is reported as ConnectionFail,
            // and no retry is made here.
            Event_Provider_Status_Updated(ProviderState.ConnectionFail);
        }
    }


    public override void Stop()
    {
        base.Stop();

        try
        {
            // Stop capture via ssh command
            if (SshClient.IsConnected && SSHConfig.SshCommand_StopCapture != null && SSHConfig.SshCommand_StopCapture != string.Empty)
            {
                // Skipped when the stop command is null or empty. Errors are swallowed so that the
                // local device below is still released.
                SshCommand sshCommand = SshClient.CreateCommand(SSHConfig.SshCommand_StopCapture);
                sshCommand.Execute();
            }
        }
        catch { }

        // Release local capture device
        try
        {
            if (captureDevice != null)
            {
                LibPcapLiveDevice device = captureDevice;
                // The field is cleared before closing so that a repeated Stop, including the ones
                // called from the catch paths of StartRemoteCapture and the scan, finds nothing
                // left to release.
                captureDevice = null;
                // The handler is removed before Close so the device no longer feeds rawPackets.
                device.OnPacketArrival -= CaptureDeviceOnPacketArrival;
                device.Close();
            }
        }
        catch { }

        // Put Device provider into standby
        Reset();

        // Event
        Event_Provider_Status_Updated(ProviderState.Disconnected);
    }


    public override void Tick()
    {
        // Each scan runs synchronously on the caller's thread for roughly the channel count times
        // ChannelStayTime; for example, 3 channels at 200 ms block for about 600 ms.
        base.Tick();

        // Wait for a cull iteration
        if (Is_Active && isReady)
        {
            // Request scan data
            Scanner_ScanAndProduce();
        }
    }


    public override void Reset()
    {
        base.Reset();

        // Tick stops scanning until the shell reports ready again.
        isReady = false;
    }


    /// <summary></summary>
    public void BeginCapture()
    {
        // Called from DataReceived once the shell reports ready. It clears the network list, sends
        // the capture commands, and enables the timer so that Tick begins scanning. A failure
        // stops the provider and reports PlayFail.
        try
        {
            // Interface on-line
            Is_Active = true;
            Is_Playing = true;

            // AP_List
            detectedNetworks = new();

            // Start capturing
            StartRemoteCapture();

            // Start cull timer
            Scanner_Timer.Enabled = true;

        }
        catch
        {
            // Connection faillure
            Stop();

            // Event
            Event_Provider_Status_Updated(ProviderState.PlayFail);
        }

    }


    /// <summary></summary>
    void DataReceived(object? sender, ShellDataEventArgs e)
    {
        // Handles each chunk of shell output. The chunk is decoded as ASCII and appended to the
        // buffer, and if the buffer then contains "exit" the handler unsubscribes and reports
        // ConnectionFail. Before the session is ready, "login" is answered with the user name,
        // "pass" with the password, and "Raw" marks the session ready and starts capture. Any
        // exception is swallowed.
        try
        {
            if (e.Data != null)
            {
                string response = Encoding.ASCII.GetString(e.Data, 0, e.Data.Length);
                responseBuffer.Append(response);

                if (responseBuffer.Length > 0)
                {
                    // EXIT
                    if (responseBuffer.ToString().Contains("exit"))
                    {
                        responseBuffer = new();
                        // After unsubscribing, further shell output is ignored entirely.
                        shellStream.DataReceived -= DataReceived;
                        Event_Provider_Status_Updated(ProviderState.ConnectionFail);
                    }
                    else
                    {
                        // Once ready, output keeps accumulating but is only checked for "exit".
                        if (!isReady)
                        {
                            // User
                            if (responseBuffer.ToString().Contains("login"))
                            {
                                // The three checks run in sequence against the same buffer.
                                // Because a match empties the buffer, a chunk that contains both
                                // the login and password prompts gets only the user name in reply.
                                responseBuffer = new();
                                shellStream.WriteLine(SSHConfig.User);
                            }

                            // Pw
                            if (responseBuffer.ToString().Contains("pass"))
                            {
                                responseBuffer = new();
                                shellStream.WriteLine(SSHConfig.Password);
                            }

                            // Account is ready for connect
                            if (responseBuffer.ToString().Contains("Raw"))
                            {
                                // Connected 
                                isReady = true;
                                responseBuffer = new();

                                // Event
                                Event_Provider_Status_Updated(ProviderState.ConnectionReady);

                                // Start capturing
                                BeginCapture();

                            }
                        }
                    }
                }
            }
        }
        catch { }
    }


    /// <summary></summary>
    void StartRemoteCapture()
    {
        // Writes commands in this order: monitor mode, channel 1, then start capture, skipping any
        // that are empty. The channel command is a format string whose {0} receives the channel
        // number.
        try
        {
            // Set monitor mode via ssh command
            if (!string.IsNullOrEmpty(SSHConfig.SshCommand_SetMonitorMode))
                shellStream.WriteLine(SSHConfig.SshCommand_SetMonitorMode);

            // Set channel
            if (!string.IsNullOrEmpty(SSHConfig.SshCommand_ChangeChannel))
                shellStream.WriteLine(string.Format(SSHConfig.SshCommand_ChangeChannel, 1));

            // Start capture output
            if (!string.IsNullOrEmpty(SSHConfig.SshCommand_StartCapture))
                shellStream.WriteLine(SSHConfig.SshCommand_StartCapture);


            // Pickup capture device on the local machine
            IReadOnlyList<PcapInterface> netDevices = PcapInterface.GetAllPcapInterfaces(string.Format(@"udpdump://@{0}:2002", SSHConfig.IP), null);
            // Only an interface whose name exactly equals the udpdump URL built from the device IP
            // and port 2002 is opened. If none matches, no device is opened and no error is
            // raised.
            foreach (PcapInterface netDevice in netDevices)
            {
                if (netDevice.Name == string.Format(@"udpdump://@{0}:2002", SSHConfig.IP))
                {
                    // Register our handler function to the 'packet arrival' event
                    LibPcapLiveDevice device = new LibPcapLiveDevice(netDevice);
                    captureDevice = device;
                    device.OnPacketArrival += new PacketArrivalEventHandler(CaptureDeviceOnPacketArrival);

                    // Open the device for capturing
                    device.Open(DeviceModes.Promiscuous, 5000);
                    device.StartCapture();
                    // Only the first matching interface is used.
                    break;
                }
            }

        }
        catch
        {
            // Disconnect ssh elements
            Stop();

            // Event
            Event_Provider_Status_Updated(ProviderState.PlayFail);
        }
    }


    /// <summary>Collect incoming radiotap packets</summary>
    void CaptureDeviceOnPacketArrival(object sender, PacketCapture capture)
    {
        // Runs on the capture callback. Only radiotap frames are kept; all other frames are
        // dropped without being parsed.
        RawCapture packet = capture.GetPacket();
        if (packet.LinkLayerType == LinkLayers.Ieee80211RadioTap)
        {
            // Add packet into list
            lock (rawPackets)
            {
                rawPackets.Add(packet);
            }
        }
    }


    /// <summary>Request data</summary>
    void Scanner_ScanAndProduce()
    {
        try
        {
            // Event
            Event_Provider_Status_Updated(ProviderState.Scan);

            // AP_List
            detectedNetworks = new();

            BeaconInfo? radioFrame;
            string str = String.Empty;

            RadioPacket radioPacket;

            List<RawCapture> capturedPackets;

            Packet packet;

            MacFrame macFrame;

            // Measure each config channel
            foreach (int channel in SSHConfig.Channels)
            {
                SetChannel(channel);

                lock (rawPackets)
                {
                    // The list is emptied after the channel command so that the stay window
                    // collects the frames that arrive after the switch.
                    rawPackets = new();
                }

                // Collect for "channelStayTime" ms
                var actn_element = DateTime.Now;

                // Busy-waits in 1 ms sleeps for ChannelStayTime milliseconds, blocking the calling
                // thread.
                while (DateTime.Now.Subtract(actn_element).TotalMilliseconds < SSHConfig.ChannelStayTime)
                {
                    Thread.Sleep(1);
                }

                // Count frames
                capturedPackets = new();
                lock (rawPackets)
                {
                    // Takes a snapshot so that parsing happens outside the lock while capture
                    // keeps appending.
                    capturedPackets = new List<RawCapture>(rawPackets);
                }

                foreach (RawCapture capture in capturedPackets)
                {
                    packet = PacketDotNet.Packet.ParsePacket(capture.LinkLayerType, capture.Data);
                    if (packet is RadioPacket)
                    {
                        radioPacket = (RadioPacket)packet;
                        if (radioPacket.PayloadPacket is MacFrame)
                        {
                            macFrame = (MacFrame)radioPacket.PayloadPacket;
                            // An exact type comparison, so only frames whose runtime type is
                            // BeaconFrame itself are taken.
                            if (macFrame.GetType() == typeof(BeaconFrame))
                            {
                                radioFrame = new BeaconInfo(capture.Timeval, radioPacket, (BeaconFrame)macFrame);

                                if (radioFrame != null)
                                    if (!str.Contains(radioFrame.BSSID.ToString()))
                                    {
                                        detectedNetworks.Add(radioFrame);
                                        str = str + radioFrame.BSSID.ToString() + "_";
                                    }
                            }
                        }
                    }
                }
            }

            // AP_List
            Event_Provider_Status_Updated(BuildNetworkList());

            // Event
            Event_Provider_Status_Updated(ProviderState.ScanDone);

            // Restart cull timer
            Scanner_Timer.Enabled = true;
        }
        catch
        {
            // Error
            Stop();

            // Event
            Event_Provider_Status_Updated(ProviderState.ScanFail);
        }
    }
    void SetChannel(int channel)
    {
        // Fills {0} of the channel command with the channel number. Any failure, including a null
        // command, is ignored.
        try
        {
            // Set channel
            shellStream.WriteLine(string.Format(SSHConfig.SshCommand_ChangeChannel, channel));
        }
        catch { }
    }


    /// <summary></summary>
    ObservableCollection<BeaconInfo> BuildNetworkList()
    {
        ObservableCollection<BeaconInfo> ap_List;

        try
        {
            // Returns null when nothing was found. Otherwise it copies the networks into a new
            // collection, rebuilds HashCode_List from their id hashes joined with "_", and updates
            // the counters; for example, 4 networks add 1 to Scan_Count, set Radio_Count to 4 and
            // add 4 to Frame_Count.
            if (detectedNetworks == null || detectedNetworks.Count == 0)
                return null;

            // AP_List
            lock (detectedNetworks)
            {
                HashCode_List = String.Empty;

                if (detectedNetworks.Count > 0)
                {
                    ap_List = new();

                    foreach (BeaconInfo item in detectedNetworks)
                    {
                        ap_List.Add(item);
                        HashCode_List += item.GetIdHash().ToString() + "_";
                    }

                    Scan_Count++;
                    Radio_Count = ap_List.Count;
                    Frame_Count += ap_List.Count;

                    // Frames are passed to Record_Provider only when Record is on and the command
                    // check passes.
                    if (Record)
                    {
                        if (Spectrum.Views.WinFiApp.IsSupportedCommand(StringTable.Get(1626863518)))
                        {
                            if (ap_List.Count > 0)
                            {
                                Record_Provider.Add_Frames(ap_List);
                            }
                        }
                    }
                    return ap_List;
                }
            }
        }
        catch { }

        // Any exception during building also returns null.
        return null;
    }
}
