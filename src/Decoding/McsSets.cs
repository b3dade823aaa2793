using System.Collections;
using System.Collections.Generic;

/// <summary>VHT Rx STBC (VHT capabilities bits 8-10), read as a number.</summary>
public enum VhtRxStbc
{
}

/// <summary>VHT link adaptation capable (VHT capabilities bits 26-27).</summary>
public enum VhtLinkAdaptation
{
	NoFeedback,
	Reserved,
	Unsolicited,
	Both
}

/// <summary>The VHT-MCS map (16 bits, 2 per spatial stream).</summary>
public static class VhtMcsMap
{
	/// <summary>Maximum VHT-MCS of one spatial stream.</summary>
	public enum MaxMcs
	{
		Mcs0To7,
		Mcs0To8,
		Mcs0To9,
		NotSupported
	}

	public sealed class RawFrame
	{
		public BitArray Bits;

		public RawFrame(byte[] bytes)
		{
			Bits = WlanHelpers.ToBitArray(bytes);
		}

		private MaxMcs? Stream(int index) => (MaxMcs)WlanHelpers.BitsToFirstByte(Bits, 2 * index, 2);

		public MaxMcs? Stream1() => Stream(0);

		public MaxMcs? Stream2() => Stream(1);

		public MaxMcs? Stream3() => Stream(2);

		public MaxMcs? Stream4() => Stream(3);
	}
}

/// <summary>The VHT supported MCS and NSS set of the VHT capabilities (8 bytes).</summary>
public static class VhtMcsNss
{
	public sealed class McsNssSet
	{
		public BitArray Bits;

		private readonly byte[] bytes;

		/// <summary>The VHT rates (Mb/s) of the Rx map, as BeaconInfo computes them.</summary>
		public List<double> McsRates;

		private int? streams;

		public McsNssSet(byte[] bytes)
		{
			this.bytes = bytes;
			Bits = WlanHelpers.ToBitArray(bytes);
		}

		public VhtMcsMap.RawFrame GetRxMcsMap() => new VhtMcsMap.RawFrame(WlanHelpers.SliceBytes(bytes, 0, 2));

		public VhtMcsMap.RawFrame GetTxMcsMap() => new VhtMcsMap.RawFrame(WlanHelpers.SliceBytes(bytes, 4, 2));

		/// <summary>The highest spatial stream that the Rx map supports.</summary>
		public int? Streams
		{
			get
			{
				if (streams == null)
				{
					streams = 0;
					for (int i = 0; i < 8; i++)
					{
						if (WlanHelpers.BitsToFirstByte(Bits, 2 * i, 2) != 3)
						{
							streams = i + 1;
						}
					}
				}
				return streams;
			}
		}
	}
}

/// <summary>The HE supported MCS and NSS set of the HE capabilities.</summary>
public static class FrameCodecs
{
	public sealed class FrameData
	{
		public byte[] rawBytes;

		private readonly bool has160;

		private readonly bool has80p80;

		private readonly MediaTypes.MediaReader[] maps = new MediaTypes.MediaReader[6];

		public FrameData(byte[] data, bool has160, bool has80p80)
		{
			rawBytes = data;
			this.has160 = has160;
			this.has80p80 = has80p80;
		}

		// The maps in their order: Rx and Tx up to 80 MHz, 160 MHz when present, 80+80 MHz when present.
		private MediaTypes.MediaReader Map(int index, bool present, int offset)
		{
			if (present && maps[index] == null && rawBytes.Length >= offset + 2)
			{
				maps[index] = new MediaTypes.MediaReader(WlanHelpers.SliceBytes(rawBytes, offset, 2));
			}
			return present ? maps[index] : null;
		}

		public MediaTypes.MediaReader RxMcsMap80() => Map(0, true, 0);

		public MediaTypes.MediaReader TxMcsMap80() => Map(1, true, 2);

		public MediaTypes.MediaReader RxMcsMap160() => Map(2, has160, 4);

		public MediaTypes.MediaReader TxMcsMap160() => Map(3, has160, 6);

		public MediaTypes.MediaReader RxMcsMap80p80() => Map(4, has80p80, has160 ? 8 : 4);

		public MediaTypes.MediaReader TxMcsMap80p80() => Map(5, has80p80, has160 ? 10 : 6);
	}
}
