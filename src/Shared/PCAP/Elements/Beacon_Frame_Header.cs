/*
 * Wraps the raw bytes of a beacon frame, either passed in or built from a BSS entry, and reads its
 * parts lazily. The first two bytes give the frame control bits. The 12 bytes after the 24-byte
 * MAC header are the fixed parameters, from which the timestamp, beacon interval and capability
 * bytes are cut. Each reader caches its result on first use.
 */
using System;
using System.Collections;

namespace WinFi.Shared.PCAP.Elements
{
    public class Beacon_Frame_Header
    {
        public byte[] bytes;
        /// <summary>
        /// Stays 24 when the constructor gets null bytes or the builder fails.
        /// </summary>
        public int length = 24;
        ulong timespan = 0;
        ushort interval = 0;
        byte[] capability;
        byte[] fParameter;
        BitArray controlField;

        public Beacon_Frame_Header(byte[] data) 
        { 
            bytes = data;  
            if(bytes != null) { length = data.Length; }
        }

        public Beacon_Frame_Header(WinFi.WLAN.WinFiBssEntry BSSEntry, int Sequence_Number) 
        {
            fake_BeaconFrameHeader(BSSEntry, Sequence_Number);
            if (bytes != null) { length = bytes.Length; }
        }

        public ulong Timespan
        {
            get
            {
                // Zero marks "not yet read", so a timestamp that really is zero is read again on
                // every call.
                if (timespan == 0)
                {
                    byte[] tBytes = new byte[8];
                    // Frame bytes 24 to 31 are decoded in the machine's byte order.
                    Buffer.BlockCopy(FixedParameterBytes, 0, tBytes, 0, 8);
                    timespan = BitConverter.ToUInt64(tBytes, 0);
                }
                return (timespan);
            }
        }

        public ushort BeaconInterval
        {
            get
            {
                if (interval == 0)
                {
                    byte[] tBytes = new byte[2];
                    // Fixed-parameter offsets 8 and 9 are frame bytes 32 and 33.
                    Buffer.BlockCopy(FixedParameterBytes, 8, tBytes, 0, 2);
                    interval = BitConverter.ToUInt16(tBytes, 0);
                }
                return (interval);
            }
        }

        public byte[] CapabilityBytes
        {
            get
            {
                if (capability == null)
                {
                    capability = new byte[2];
                    // Offsets 10 and 11 of the fixed parameters are frame bytes 34 and 35.
                    Buffer.BlockCopy(FixedParameterBytes, 10, capability, 0, 2);
                }
                return (capability);
            }
        }

        public byte[] FixedParameterBytes
        {
            get
            {
                if(fParameter == null)
                {
                    fParameter = new byte[12];
                    // Needs at least 36 frame bytes; a shorter array makes BlockCopy throw an
                    // ArgumentException.
                    Buffer.BlockCopy(bytes, 24, fParameter, 0, 12);
                }
                return (fParameter);
            }
        }

        public BitArray ControlFieldBits
        {
            get
            {
                if (controlField == null)
                {
                    byte[] counterBytes = new byte[2];
                    Buffer.BlockCopy(bytes, 0, counterBytes, 0, 2);
                    controlField = WlanHelpers.ToBitArray(counterBytes);
                }
                return (controlField);
            }
        }

        public void fake_BeaconFrameHeader(WinFi.WLAN.WinFiBssEntry BSSEntry, int Sequence_Number)
        {
            try
            {
                // Any exception from the builder is swallowed, which leaves bytes unset.
                bytes = BeaconFrameBuilder.BuildBeaconFrameHeader(BSSEntry, Sequence_Number);
            }
            catch
            {
            }
        }
    }
}
