/*
 * Parses a 16-byte pcap record header into seconds, microseconds, captured length and original
 * length, each read as a 32-bit integer in the machine's byte order.
 */
using System;

namespace WinFi.Shared.PCAP.Elements
{
    public class Packet_Header
    {
        public byte[] bytes;
        public Int32 ts_sec;
        public Int32 ts_usec;
        public Int32 incl_len;
        public Int32 orig_len;

        public Packet_Header(byte[] data) 
        {
            bytes = data;

            ts_sec = BitConverter.ToInt32(bytes, 0);
            ts_usec = BitConverter.ToInt32(bytes, 4);
            incl_len = BitConverter.ToInt32(bytes, 8);
            orig_len = BitConverter.ToInt32(bytes, 12);
        }
    }
}
