using System.Collections.Generic;
using System.Linq;
using System.Text;
using WinFi.Shared.PCAP.Elements;

namespace WinFi.Shared.PCAP
{
    /// <summary>
    /// One captured beacon as a pcap record: record header, radiotap header, the 36-byte MAC header with the
    /// fixed fields, and the tagged parameters (information elements).
    /// </summary>
    public class Packet
    {
        public Packet_Header packet_header;
        public Radio_Tap_Header radio_tap_header;
        public Beacon_Frame_Header beacon_frame_header;
        public byte[] data;

        public byte[] CapabilityBytes => beacon_frame_header?.CapabilityBytes;

        public ulong Timespan => beacon_frame_header.Timespan;

        public ushort BeaconInterval => beacon_frame_header.BeaconInterval;

        /// <summary>The BSSID (MAC header bytes 16-21).</summary>
        public MacAddress PhyMac => new MacAddress(WlanHelpers.SliceBytes(beacon_frame_header.bytes, 16, 6));

        public byte[] TaggedParameterBytes => data;

        /// <summary>The pcap record: the four parts as they stand.</summary>
        public byte[] getRawData()
        {
            List<byte> bytes = new List<byte>();
            bytes.AddRange(packet_header?.bytes ?? new byte[0]);
            bytes.AddRange(radio_tap_header?.data ?? new byte[0]);
            bytes.AddRange(beacon_frame_header?.bytes ?? new byte[0]);
            bytes.AddRange(data ?? new byte[0]);
            return bytes.ToArray();
        }

        /// <summary>The key of one BSS among captured beacons: BSSID and SSID.</summary>
        public string getHash()
        {
            string ssid = InformationElements.ParseElements(data ?? new byte[0])
                .Where(element => element.ItsNumber == 0)
                .Select(element => Encoding.UTF8.GetString(element.ItsData))
                .FirstOrDefault();
            return PhyMac.ToString() + ssid;
        }
    }
}
