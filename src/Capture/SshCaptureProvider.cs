/*
 * Streams a remote packet capture over SSH and turns it into periodic beacon lists. Start connects
 * the SshClient and launches two threads: ReadOutput puts a monitor-mode device on the first
 * configured channel, runs the capture command and copies its output into byteBuffer, while
 * ProcessChunks parses that byte stream as a pcap global header followed by packets and queues
 * them in packetBuffer. On each scan tick, CollectPackets visits every configured channel for
 * ChannelStayTime milliseconds, dedupes the queued packets by hash into packetsByHash, and
 * OnChannelsScanned publishes the resulting BeaconInfo list. Is_Active is the shared flag that
 * keeps all the loops running, and clearing it ends them.
 */
using Renci.SshNet;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using WinFi.Provider;
using WinFi.Shared.PCAP;
using WinFi.Shared.PCAP.Elements;
using System.Threading.Tasks;
using Spectrum.Views;

public sealed class SshCaptureProvider : CaptureProviderBase
{
  private BinaryWriter captureWriter;
  /// <summary>
  /// Null until ProcessChunks reads the pcap header; SetChannel and CollectPackets wait on it, so
  /// channel changes only happen once capture data is flowing.
  /// </summary>
  private PcapGlobalHeader globalHeader;
  private Thread readThread = null;
  /// <summary>
  /// Raw bytes from the SSH output stream, filled by the read thread and drained by the parse
  /// thread.
  /// </summary>
  private ByteBuffer byteBuffer = new ByteBuffer();
  private bool writeToFile = false;
  private PacketBuffer packetBuffer = new PacketBuffer();
  private Thread parseThread = null;
  /// <summary>
  /// Keyed by Packet.getHash, so each key keeps the first packet seen for it in a channel sweep.
  /// </summary>
  public Dictionary<string, Packet> packetsByHash = new Dictionary<string, Packet>();

  public SshCaptureProvider(SSH_Config config)
    : base(config)
  {
    this.Device_Provider_Type = DeviceProviderType.Custom_SSH;
  }

  public override void OnInitialize()
  {
    base.OnInitialize();
  }

  public override void OnDispose()
  {
    base.OnDispose();
  }

  public override void Start()
  {
    base.Start();
    try
    {
      // Cleared first so that the loops of a previous capture exit before new threads start.
      this.Is_Active = false;
      this.Start_Thread(ProviderState.STARTING_PROVIDER);
      this.SshClient = new SshClient(this.SSHConfig.IP, this.SSHConfig.Port, this.SSHConfig.User, this.SSHConfig.Password);
      this.SshClient.Connect();
      this.Start_Thread(ProviderState.SSH_CONNECTED);
      this.StartCapture();
      this.Start_Thread();
    }
    catch
    {
      this.Start_Thread(ProviderState.ERROR_OPENING_CAPTURE);
    }
  }

  public override void Stop()
  {
    base.Stop();
    try
    {
      // The stop command is optional, so it is skipped when unset or empty.
      if (this.SshClient.IsConnected && this.SSHConfig.SshCommand_StopCapture != null && this.SSHConfig.SshCommand_StopCapture != string.Empty)
      {
        SshCommand sshCommand = this.SshClient.CreateCommand(this.SSHConfig.SshCommand_StopCapture);
        sshCommand.Execute();
      }
    }
    catch
    {
    }
    try
    {
      // Clearing Is_Active is what ends the read and parse loops; the threads are not joined, so
      // they may still be finishing when OnStopped runs.
      if (this.readThread != null && this.readThread.IsAlive)
        this.Is_Active = false;
      this.readThread = null;
    }
    catch
    {
    }
    try
    {
      if (this.parseThread != null && this.parseThread.IsAlive)
        this.Is_Active = false;
      this.parseThread = null;
    }
    catch
    {
    }
    this.OnStopped();
    this.Start_Thread(ProviderState.STOPPING_PROVIDER);
  }

  public override void OnScanTick()
  {
    base.OnScanTick();
    // Channel hopping only runs while a capture is live.
    if (!this.Is_Active)
      return;
    this.HopChannels();
  }

  public void StartCapture()
  {
    try
    {
      // Is_Active must be true before the threads start, because each of their loops exits as soon
      // as it sees false.
      this.Is_Active = true;
      this.Is_Playing = true;
      // Resets all parsing state so that a restarted capture reads a new pcap global header from
      // the start of the stream.
      this.globalHeader = null;
      this.byteBuffer = new ByteBuffer();
      this.packetBuffer = new PacketBuffer();
      this.packetsByHash = new Dictionary<string, Packet>();
      this.readThread = new Thread(new ThreadStart(this.ReadOutput));
      this.readThread.Start();
      this.parseThread = new Thread(new ThreadStart(this.ProcessChunks));
      this.parseThread.Start();
      this.ScanTimer.Enabled = true;
    }
    catch (Exception ex)
    {
      this.Stop();
      this.Start_Thread(ProviderState.ERROR_OCCURRED);
    }
  }

  private void ReadOutput()
  {
    try
    {
      SshCommand sshCommand1 = this.SshClient.CreateCommand(this.SSHConfig.SshCommand_SetMonitorMode);
      sshCommand1.Execute();
      // Removes any channel-change prefix that an earlier run added to the start command, so that
      // the prefix is not added twice.
      if (this.SSHConfig.SshCommand_StartCapture.Contains(string.Format(this.SSHConfig.SshCommand_ChangeChannel, this.SSHConfig.Channels[0]) + StringTable.Get(1626847042)))
        this.SSHConfig.SshCommand_StartCapture = this.SSHConfig.SshCommand_StartCapture.Replace(string.Format(this.SSHConfig.SshCommand_ChangeChannel, this.SSHConfig.Channels[0]) + StringTable.Get(1626847042), string.Empty);
      // The capture runs asynchronously on the first configured channel so its output can be
      // streamed while the command is still executing.
      SshCommand sshCommand2 = this.SshClient.CreateCommand(string.Format(this.SSHConfig.SshCommand_ChangeChannel, this.SSHConfig.Channels[0]) + StringTable.Get(1626847042) + this.SSHConfig.SshCommand_StartCapture);
      IAsyncResult asyncResult = sshCommand2.BeginExecute();
      using (StreamReader streamReader = new StreamReader(sshCommand2.OutputStream))
      {
        do
        {
          Thread.Sleep(1);
          // Reads at most 256 bytes per pass, and only what is already available, so the loop
          // never blocks on the stream.
          if (streamReader.BaseStream.Length > 0L)
          {
            byte[] buffer = new byte[256];
            int count = streamReader.BaseStream.Read(buffer, 0, (int) Math.Min(streamReader.BaseStream.Length, 256L));
            this.byteBuffer.Append(buffer[..count]);
          }
        }
        while (this.Is_Active && (!asyncResult.IsCompleted || streamReader.BaseStream.Length > 0L));
      }
    }
    catch
    {
      this.Stop();
      this.Start_Thread(ProviderState.ERROR_OCCURRED);
    }
    // Reached when the remote command ends or on error, which also stops the parse and collect
    // loops.
    this.Is_Active = false;
  }

  public void ProcessChunks()
  {
    try
    {
      while (this.Is_Active)
      {
        Thread.Sleep(1);
        // The global header is read once per capture; ReadChunk blocks until its bytes have
        // arrived.
        if (this.globalHeader == null)
          this.globalHeader = this.ReadChunk();

        // ReadPacket returns null for a malformed packet or on shutdown, and such results are
        // simply not queued.
        Packet packet = this.ReadPacket();
        if (packet != null)
          this.packetBuffer.Enqueue(packet);
      }
    }
    catch
    {
      this.Start_Thread(ProviderState.ERROR_OCCURRED);
    }
  }

  public PcapGlobalHeader ReadChunk()
  {
    try
    {
      PcapGlobalHeader localDataMain1 = null;
      // Polls until a full global header is buffered, or returns null if capture stops first.
      while (localDataMain1 == null && this.Is_Active)
      {
        Thread.Sleep(1);
        if (this.byteBuffer.Count >= CaptureLimits.GlobalHeaderLength)
          localDataMain1 = new PcapGlobalHeader(this.byteBuffer.Dequeue(CaptureLimits.GlobalHeaderLength));
      }

      // When writeToFile is set, a new timestamped file is opened and the global header goes
      // first, so each later packet write forms a valid pcap file.
      if (this.writeToFile)
      {
        this.captureWriter = new BinaryWriter(File.Open(StringTable.Get(1626847071) + DateTime.Now.Ticks.ToString() + StringTable.Get(1626851640), FileMode.Create));
        this.captureWriter.Write(localDataMain1.Data);
      }
      return localDataMain1;
    }
    catch
    {
    }
    return null;
  }

  public Packet ReadPacket()
  {
    try
    {
      Packet localPacket = new Packet();
      short num = 0;
      bool flag = false;
      // A three-stage state machine, each stage waiting until enough bytes are buffered: the pcap
      // record header, then the radiotap header, then a 36-byte frame header plus the payload.
      while (!flag && this.Is_Active)
      {
        Thread.Sleep(1);
        if (localPacket.packet_header == null)
        {
          if (this.byteBuffer.Count >= CaptureLimits.PacketHeaderLength)
            localPacket.packet_header = new Packet_Header(this.byteBuffer.Dequeue(CaptureLimits.PacketHeaderLength));
        }
        else if (localPacket.radio_tap_header == null)
        {
          // Peeks so that the first four radiotap bytes stay in the buffer for the full header
          // dequeue.
          if (this.byteBuffer.Count >= 4 && num == 0)
          {
            byte[] data = this.byteBuffer.Peek(4);
            // The radiotap length is read from bytes 2–3 in machine byte order.
            num = BitConverter.ToInt16(data, 2);
            // Rejects records whose radiotap length is not positive or leaves no room for the
            // 36-byte frame header. The whole record body (incl_len bytes) is discarded so that
            // the stream stays aligned on the next record.
            if (num <= 0 || localPacket.packet_header.incl_len < num + 36)
            {
              while (this.byteBuffer.Count < localPacket.packet_header.incl_len && this.Is_Active)
                Thread.Sleep(1);
              this.byteBuffer.Dequeue(localPacket.packet_header.incl_len);
              // Caught by this method's own catch, so the caller gets null and moves on to the
              // next record.
              throw new InvalidDataException();
            }
          }
          else if (this.byteBuffer.Count >= num && num > 0)
            localPacket.radio_tap_header = new Radio_Tap_Header(this.byteBuffer.Dequeue(num));
        }
        else if (localPacket.data == null && this.byteBuffer.Count >= localPacket.packet_header.incl_len - num)
        {
          // Example: incl_len 300 and radiotap length 18 give a 36-byte frame header and 246 bytes
          // of data.
          localPacket.beacon_frame_header = new Beacon_Frame_Header(this.byteBuffer.Dequeue(36));
          localPacket.data = this.byteBuffer.Dequeue(localPacket.packet_header.incl_len - num - 36);
          flag = true;
        }
      }
      if (this.writeToFile)
        this.captureWriter.Write(localPacket.getRawData());
      return flag ? localPacket : null;
    }
    catch
    {
    }
    return null;
  }

  private void HopChannels()
  {
    try
    {
      this.Start_Thread(ProviderState.CHANGING_CHANNEL);
      // Collection runs on the thread pool so the tick returns at once; OnChannelsScanned
      // publishes the results when the sweep ends.
      Task.Run(new Action(this.CollectPackets)).ContinueWith(new Action<Task>(this.OnChannelsScanned));
    }
    catch
    {
      this.Stop();
      this.Start_Thread(ProviderState.ERROR_CHANGING_CHANNEL);
    }
  }

  private void SetChannel(int channel)
  {
    try
    {
      // Channel commands are held back until the capture stream has produced its global header.
      if (this.globalHeader == null)
        return;
      this.SshClient.CreateCommand(string.Format(this.SSHConfig.SshCommand_ChangeChannel, channel)).Execute();
    }
    catch
    {
    }
  }

  private ObservableCollection<BeaconInfo> BuildBeaconList()
  {
    try
    {
      if (this.packetsByHash == null)
        return null;
      if (this.packetsByHash.Count == 0)
        return null;
      // Holds the dictionary lock while it is enumerated and the counters are updated.
      lock (this.packetsByHash)
      {
        this.HashCode_List = string.Empty;
        if (this.packetsByHash.Count > 0)
        {
          ObservableCollection<BeaconInfo> observableCollection = new ObservableCollection<BeaconInfo>();
          foreach (KeyValuePair<string, Packet> keyValuePair in this.packetsByHash)
          {
            BeaconInfo beaconInfo = new BeaconInfo(keyValuePair.Value);
            observableCollection.Add(beaconInfo);
            // Builds HashCode_List by appending each beacon's id hash followed by a separator
            // string.
            this.HashCode_List = this.HashCode_List + beaconInfo.GetIdHash().ToString() + StringTable.Get(1626851351);
          }
          ++this.Scan_Count;
          this.Radio_Count = observableCollection.Count;
          // Radio_Count reflects this scan only, while Frame_Count accumulates over all scans.
          this.Frame_Count += observableCollection.Count;
          if (this.Record && WinFiApp.IsSupportedCommand(StringTable.Get(1626863518)) && observableCollection.Count > 0)
            this.Record_Provider.record_radiotap_data(observableCollection);
          return observableCollection;
        }
      }
    }
    catch
    {
    }
    return null;
  }

  private void CollectPackets()
  {
    // Waits for capture data before hopping, because SetChannel does nothing until then.
    while (this.globalHeader == null && this.Is_Active)
    {
        Thread.Sleep(1); // wait to get data
    }
    // A fresh dictionary per sweep, so each beacon list covers only one pass over the channels.
    this.packetsByHash = new Dictionary<string, Packet>();
    foreach (int N in this.SSHConfig.Channels)
    {
      this.SetChannel(N);

      // start capturing
      DateTime now = DateTime.Now;
      // Stays on each channel for ChannelStayTime milliseconds, draining everything queued so far
      // on every pass.
      while (DateTime.Now.Subtract(now).TotalMilliseconds < SSHConfig.ChannelStayTime)
      {
        Thread.Sleep(1);

        Packet[] collection = new Packet[0];

        collection = new Packet[this.packetBuffer.Count];
        collection = this.packetBuffer.Dequeue(this.packetBuffer.Count);

        foreach (Packet packet in collection)
        {
          Thread.Sleep(1);
          string hash = packet.getHash();
          // Duplicates are ignored, so the first packet with a given hash is the one kept.
          if (!this.packetsByHash.ContainsKey(hash))
            this.packetsByHash.Add(hash, packet);
        }
      }
    }
  }

  private void OnChannelsScanned(Task task)
  {
    // A null list (no packets collected) is passed on unchanged.
    this.Start_Thread(this.BuildBeaconList());
    this.Start_Thread(ProviderState.CHANNEL_CHANGED);
    // Re-enables the scan timer, so the next tick starts a new sweep only after this one has been
    // published.
    this.ScanTimer.Enabled = true;
  }
}
