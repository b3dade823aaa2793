using System;
using System.Collections;
using System.Collections.Generic;
using WinFi.WLAN;

namespace WinFi.Shared.PCAP.Elements
{
    /// <summary>
    /// The radiotap header of a captured frame: revision, pad, length, the present words and the fields they
    /// announce, each aligned to its natural size from the start of the header.
    /// </summary>
    public class Radio_Tap_Header
    {
        // Alignment and size of the radiotap fields by present bit (0-28); TLVs (28) run to the end.
        private static readonly int[] FieldAlign = { 8, 1, 1, 2, 2, 1, 1, 2, 2, 2, 1, 1, 1, 1, 2, 2, 1, 1, 4, 1, 4, 2, 8, 2, 2, 2, 1, 2, 4 };

        private static readonly int[] FieldSize = { 8, 1, 1, 4, 2, 1, 1, 2, 2, 2, 1, 1, 1, 1, 2, 2, 1, 1, 8, 3, 8, 12, 12, 12, 12, 6, 1, 4, 0 };

        public byte[] data;

        public byte revision;

        public byte pad;

        public ushort length;

        public List<PresentField> presentFlags = new List<PresentField>();

        /// <summary>dBm antenna signal.</summary>
        public int RSSI;

        /// <summary>Signal quality (lock quality field).</summary>
        public int Signal;

        /// <summary>Channel frequency in MHz.</summary>
        public uint Frequency;

        /// <summary>Offset of the first field, behind the present words.</summary>
        public int Index { get; set; }

        public Radio_Tap_Header()
        {
        }

        public Radio_Tap_Header(byte[] raw)
        {
            data = raw;
            parse();
        }

        private void ReadHeader()
        {
            presentFlags.Clear();
            if (data == null || data.Length < 8)
            {
                return;
            }
            revision = data[0];
            pad = data[1];
            length = BitConverter.ToUInt16(data, 2);
            int offset = 4;
            do
            {
                presentFlags.Add(new PresentField(WlanHelpers.SliceBytes(data, offset, 4)));
                offset += 4;
            }
            while (presentFlags[presentFlags.Count - 1].Bits[31] && offset + 4 <= data.Length);
            Index = offset;
        }

        /// <summary>Reads RSSI, signal quality and frequency from the fields.</summary>
        public void parse()
        {
            if (presentFlags.Count == 0)
            {
                ReadHeader();
            }
            if (Field(5) != null)
            {
                RSSI = get_dbm_antsignal();
            }
            if (Field(7) != null)
            {
                Signal = (int)get_signalQuality();
            }
            if (Field(3) != null)
            {
                Frequency = get_channelFrequency();
            }
        }

        /// <summary>The bytes of the first field of a present bit, or null when no present word announces it.</summary>
        private byte[] Field(int bit)
        {
            int offset = Index;
            bool vendor = false;
            foreach (PresentField word in presentFlags)
            {
                for (int b = 0; b <= 30 && !vendor; b++)
                {
                    if (b == 29 || !word.Bits[b])
                    {
                        continue;
                    }
                    int align = b == 30 ? 2 : FieldAlign[b];
                    offset = (offset + align - 1) / align * align;
                    if (offset + (b == 30 ? 6 : 0) > data.Length)
                    {
                        return null;
                    }
                    int size = b == 30 ? 6 + BitConverter.ToUInt16(data, offset + 4) : b == 28 ? data.Length - offset : FieldSize[b];
                    if (offset + size > data.Length)
                    {
                        return null;
                    }
                    if (b == bit)
                    {
                        return WlanHelpers.SliceBytes(data, offset, size);
                    }
                    offset += size;
                }
                vendor = word.Bits[30] || (vendor && !word.Bits[29]);
            }
            return null;
        }

        private int Number(int bit, int at, int size, bool signed)
        {
            byte[] field = Field(bit);
            if (field == null)
            {
                return 0;
            }
            return size == 2 ? BitConverter.ToUInt16(field, at) : signed ? (sbyte)field[at] : field[at];
        }

        /// <summary>
        /// Makes the header of a WLAN BSS entry (which has none): TSFT, flags, channel, antenna signal and noise,
        /// signal quality and the host time (microseconds since 1970).
        /// </summary>
        public void fake_RadioTapHeader(WinFiBssEntry entry, int rssi, int noise, int signal, ulong hostTicks)
        {
            uint frequency = entry.BaseEntry.chCenterFrequency / 1000u;
            List<byte> bytes = new List<byte>(new byte[8]);
            void Put(int bit, byte[] value)
            {
                while (bytes.Count % FieldAlign[bit] != 0)
                {
                    bytes.Add(0);
                }
                bytes.AddRange(value);
            }
            Put(0, BitConverter.GetBytes(entry.BaseEntry.timestamp));
            Put(1, new byte[1]);
            Put(3, BitConverter.GetBytes((ushort)frequency));
            Put(3, BitConverter.GetBytes((ushort)(frequency < 3000 ? 0x80 : 0x100)));
            Put(5, new[] { (byte)(sbyte)rssi });
            Put(6, new[] { (byte)(sbyte)noise });
            Put(7, BitConverter.GetBytes((ushort)signal));
            Put(22, BitConverter.GetBytes(hostTicks / 10));
            bytes.AddRange(new byte[] { 0, 0, 1, 0 });
            data = bytes.ToArray();
            Array.Copy(BitConverter.GetBytes((ushort)data.Length), 0, data, 2, 2);
            Array.Copy(BitConverter.GetBytes((1u << 0) | (1u << 1) | (1u << 3) | (1u << 5) | (1u << 6) | (1u << 7) | (1u << 22)), 0, data, 4, 4);
            ReadHeader();
            parse();
        }

        public ulong get_MACTimestamp() => Field(0) == null ? 0 : BitConverter.ToUInt64(Field(0), 0);

        public FlagsField get_flags() => Field(1) == null ? null : new FlagsField(Field(1));

        public double? get_dataRate() => Field(2) == null ? null : Field(2)[0] * 0.5;

        public uint get_channelFrequency() => (uint)Number(3, 0, 2, false);

        public ChannelAntennaFlagsField get_channelAntennaFlags() => Field(3) == null ? null : new ChannelAntennaFlagsField(WlanHelpers.SliceBytes(Field(3), 2, 2));

        public FhssField get_fhss() => Field(4) == null ? null : new FhssField(Field(4));

        public int get_dbm_antsignal() => Number(5, 0, 1, true);

        public int get_dbm_antnoise() => Number(6, 0, 1, true);

        public uint get_signalQuality() => (uint)Number(7, 0, 2, false);

        public uint get_tx_attenuation() => (uint)Number(8, 0, 2, false);

        public uint get_db_tx_attenuation() => (uint)Number(9, 0, 2, false);

        public int get_dbm_tx_power() => Number(10, 0, 1, true);

        public int get_antenna() => Number(11, 0, 1, false);

        public int get_db_antsignal() => Number(12, 0, 1, false);

        public int get_db_antnoise() => Number(13, 0, 1, false);

        public RadioTapAntennaFields get_rx_flags() => Field(14) == null ? null : new RadioTapAntennaFields(Field(14));

        public TxFlagsField get_tx_flags() => Field(15) == null ? null : new TxFlagsField(Field(15));

        public RadioTapSignalFields get_x_channels() => Field(18) == null ? null : new RadioTapSignalFields(Field(18));

        public ExtendedFlagGroup get_mcs() => Field(19) == null ? null : new ExtendedFlagGroup(Field(19));

        public AmpduField get_ampdu() => Field(20) == null ? null : new AmpduField(Field(20));

        public PresentFlagGroup get_vht() => Field(21) == null ? null : new PresentFlagGroup(Field(21));

        public RadioTapMainFields get_timestamp() => Field(22) == null ? null : new RadioTapMainFields(Field(22));

        public ExtendedFields get_he() => Field(23) == null ? null : new ExtendedFields(Field(23));

        public HeMuField get_he_mu() => Field(24) == null ? null : new HeMuField(Field(24));

        public ZeroLengthPsduField get_0_length_psdu() => Field(26) == null ? null : new ZeroLengthPsduField(Field(26));

        public HtFields get_l_sig() => Field(27) == null ? null : new HtFields(Field(27));

        public TlvField get_tlv() => Field(28) == null ? null : new TlvField(Field(28));

        public VendorNamespaceField get_vendor_ns() => Field(30) == null ? null : new VendorNamespaceField(Field(30));

        /// <summary>One present word: bit n announces field n.</summary>
        public sealed class PresentField
        {
            public BitArray Bits;

            public byte[] Bytes;

            public PresentField(byte[] bytes)
            {
                Bytes = bytes;
                Bits = WlanHelpers.ToBitArray(Bytes);
            }

            public bool HasTsft() => Bits[0];
            public bool HasFlags() => Bits[1];
            public bool HasRate() => Bits[2];
            public bool HasChannel() => Bits[3];
            public bool HasFhss() => Bits[4];
            public bool HasDbmAntSignal() => Bits[5];
            public bool HasDbmAntNoise() => Bits[6];
            public bool HasLockQuality() => Bits[7];
            public bool HasTxAttenuation() => Bits[8];
            public bool HasDbTxAttenuation() => Bits[9];
            public bool HasDbmTxPower() => Bits[10];
            public bool HasAntenna() => Bits[11];
            public bool HasDbAntSignal() => Bits[12];
            public bool HasDbAntNoise() => Bits[13];
            public bool HasRxFlags() => Bits[14];
            public bool HasTxFlags() => Bits[15];
            public bool HasXChannel() => Bits[18];
            public bool HasMcs() => Bits[19];
            public bool HasAmpdu() => Bits[20];
            public bool HasVht() => Bits[21];
            public bool HasTimestamp() => Bits[22];
            public bool HasHe() => Bits[23];
            public bool HasHeMu() => Bits[24];
            public bool HasZeroLengthPsdu() => Bits[26];
            public bool HasLSig() => Bits[27];
            public bool HasTlv() => Bits[28];
            public bool HasVendorNamespace() => Bits[30];
        }

        /// <summary>Flags (1 byte).</summary>
        public sealed class FlagsField
        {
            public BitArray Bits;
            public byte[] Bytes;
            public FlagsField(byte[] bytes) { Bytes = bytes; Bits = WlanHelpers.ToBitArray(bytes); }
        }

        /// <summary>Channel flags (the second half of the channel field).</summary>
        public sealed class ChannelAntennaFlagsField
        {
            public BitArray Bits;
            public byte[] Bytes;
            public ChannelAntennaFlagsField(byte[] bytes) { Bytes = bytes; Bits = WlanHelpers.ToBitArray(bytes); }
        }

        /// <summary>RX flags.</summary>
        public sealed class RadioTapAntennaFields
        {
            public BitArray Bits;
            public byte[] Bytes;
            public RadioTapAntennaFields(byte[] bytes) { Bytes = bytes; Bits = WlanHelpers.ToBitArray(bytes); }
        }

        /// <summary>XChannel: flags (4 bytes), frequency, channel, maximum power.</summary>
        public sealed class RadioTapSignalFields
        {
            public BitArray FlagBits;
            public byte[] FlagBytes;
            private readonly byte[] bytes;
            public RadioTapSignalFields(byte[] field) { bytes = field; FlagBytes = WlanHelpers.SliceBytes(field, 0, 4); FlagBits = WlanHelpers.ToBitArray(FlagBytes); }
            public int GetChannel() => bytes[6];
            public int GetFrequency() => BitConverter.ToUInt16(bytes, 4);
        }

        /// <summary>MCS: known, flags, MCS index.</summary>
        public sealed class ExtendedFlagGroup
        {
            public BitArray KnownFlags;
            public BitArray Flags;
            public byte[] McsIndex;
            public ExtendedFlagGroup(byte[] field)
            {
                KnownFlags = WlanHelpers.ToBitArray(WlanHelpers.SliceBytes(field, 0, 1));
                Flags = WlanHelpers.ToBitArray(WlanHelpers.SliceBytes(field, 1, 1));
                McsIndex = WlanHelpers.SliceBytes(field, 2, 1);
            }
        }

        /// <summary>A-MPDU status: reference number, flags (Bits), delimiter CRC.</summary>
        public sealed class AmpduField
        {
            public BitArray Bits;
            public byte[] Bytes;
            public AmpduField(byte[] field) { Bytes = field; Bits = WlanHelpers.ToBitArray(WlanHelpers.SliceBytes(field, 4, 2)); }
            public uint GetValue() => BitConverter.ToUInt32(Bytes, 0);
        }

        /// <summary>VHT: known, flags, bandwidth, MCS/NSS of users 0-3, coding, group id, partial AID.</summary>
        public sealed class PresentFlagGroup
        {
            public BitArray KnownFlags, Flags, Coding, User0Bits, User1Bits, User2Bits, User3Bits;
            public byte[] Bandwidth, GroupId, PartialAid, User0McsNss, User1McsNss, User2McsNss, User3McsNss;
            public PresentFlagGroup(byte[] field)
            {
                KnownFlags = WlanHelpers.ToBitArray(WlanHelpers.SliceBytes(field, 0, 2));
                Flags = WlanHelpers.ToBitArray(WlanHelpers.SliceBytes(field, 2, 1));
                Bandwidth = WlanHelpers.SliceBytes(field, 3, 1);
                User0McsNss = WlanHelpers.SliceBytes(field, 4, 1);
                User1McsNss = WlanHelpers.SliceBytes(field, 5, 1);
                User2McsNss = WlanHelpers.SliceBytes(field, 6, 1);
                User3McsNss = WlanHelpers.SliceBytes(field, 7, 1);
                User0Bits = WlanHelpers.ToBitArray(User0McsNss);
                User1Bits = WlanHelpers.ToBitArray(User1McsNss);
                User2Bits = WlanHelpers.ToBitArray(User2McsNss);
                User3Bits = WlanHelpers.ToBitArray(User3McsNss);
                Coding = WlanHelpers.ToBitArray(WlanHelpers.SliceBytes(field, 8, 1));
                GroupId = WlanHelpers.SliceBytes(field, 9, 1);
                PartialAid = WlanHelpers.SliceBytes(field, 10, 2);
            }
        }

        /// <summary>Timestamp: value, accuracy, unit (bits 0-3) and sampling position (bits 4-7), flags.</summary>
        public sealed class RadioTapMainFields
        {
            private readonly byte[] bytes;
            public RadioTapMainFields(byte[] field) { bytes = field; }
            public ulong TimestampValue() => BitConverter.ToUInt64(bytes, 0);
            public ulong Accuracy() => BitConverter.ToUInt16(bytes, 8);
            public BitArray Unit() => WlanHelpers.SliceBits(WlanHelpers.ToBitArray(bytes), 80, 3);
            public BitArray SamplingPosition() => WlanHelpers.SliceBits(WlanHelpers.ToBitArray(bytes), 84, 3);
            public bool Is32BitCounter() => (bytes[11] & 1) != 0;
            public bool AccuracyKnown() => (bytes[11] & 2) != 0;

            /// <summary>The timestamp in 100-ns ticks (units: 0 ms, 1 µs, 2 ns).</summary>
            public ulong ToTicks()
            {
                int unit = bytes[10] & 0x0F;
                return unit == 0 ? TimestampValue() * 10000 : unit == 1 ? TimestampValue() * 10 : TimestampValue() / 100;
            }
        }

        /// <summary>HE: data1-data6 (96 bits).</summary>
        public sealed class ExtendedFields
        {
            public BitArray Bits;
            public ExtendedFields(byte[] field) { Bits = WlanHelpers.ToBitArray(field); }
        }

        /// <summary>L-SIG: data1, data2.</summary>
        public sealed class HtFields
        {
            public BitArray Bits;
            public HtFields(byte[] field) { Bits = WlanHelpers.ToBitArray(field); }
        }

        public sealed class FhssField { public byte[] Data; public FhssField(byte[] field) { Data = field; } }

        public sealed class TxFlagsField { public byte[] Data; public TxFlagsField(byte[] field) { Data = field; } }

        public sealed class HeMuField { public byte[] Data; public HeMuField(byte[] field) { Data = field; } }

        public sealed class ZeroLengthPsduField { public byte[] Data; public ZeroLengthPsduField(byte[] field) { Data = field; } }

        public sealed class TlvField { public byte[] Data; public TlvField(byte[] field) { Data = field; } }

        public sealed class VendorNamespaceField { public byte[] Data; public VendorNamespaceField(byte[] field) { Data = field; } }
    }
}
