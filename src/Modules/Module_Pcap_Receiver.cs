using System;
using SharpPcap;
using SharpPcap.LibPcap;
using PacketDotNet;

#region

public sealed class CaptureSession
{
    public CaptureSession()
    {
    }

    private event CaptureStatusHandler OnReceiveCompleeted;

    public delegate void CaptureStatusHandler(CaptureStatus Message);

    private event BeaconHandler OnReceiveTime;

    public delegate void BeaconHandler(DateTime date, BeaconInfo model, int counter);

    public void SubscribeStatus(CaptureStatusHandler handler)
    {
        OnReceiveCompleeted += handler;
    }

    public void UnsubscribeStatus(CaptureStatusHandler handler)
    {
        OnReceiveCompleeted -= handler;
    }

    public void SubscribeBeacon(BeaconHandler handler)
    {
        OnReceiveTime += handler;
    }

    public void UnsubscribeBeacon(BeaconHandler handler)
    {
        OnReceiveTime -= handler;
    }

    public void ReadCaptureFile(string filename)
    {
        try
        {
            ICaptureDevice device;

            try
            {
                device = new CaptureFileReaderDevice(filename);
                device.Open();
            }
            catch
            {
                OnReceiveCompleeted?.Invoke(CaptureStatus.File_Failure);
                return;
            }

            device.OnPacketArrival += Device_OnPacketArrival;
            device.Capture();
            device.Close();

            OnReceiveCompleeted?.Invoke(CaptureStatus.Complete);
        }
        catch
        {
            OnReceiveCompleeted?.Invoke(CaptureStatus.File_Failure);
        }
    }

    private void Device_OnPacketArrival(object sender, PacketCapture capture)
    {
        RawCapture raw = capture.GetPacket();
        if (raw.LinkLayerType == LinkLayers.Ieee80211RadioTap)
        {
            var packetNet = Packet.ParsePacket(raw.LinkLayerType, raw.Data);

            if (packetNet is PacketDotNet.Ieee80211.RadioPacket radioPacket)
            {
                if (radioPacket.PayloadPacket is PacketDotNet.Ieee80211.MacFrame mcf)
                {
                    var data_type = mcf.GetType();


                    if (data_type == typeof(PacketDotNet.Ieee80211.BeaconFrame))
                    {
                        var model = new BeaconInfo(raw.Timeval, radioPacket,
                            (PacketDotNet.Ieee80211.BeaconFrame) mcf);
                        if (model != null)
                            OnReceiveTime?.Invoke(raw.Timeval.Date, model, 0);
                    }
                }
            }
        }
    }
}

#endregion
