/*
 * Wraps a raw capability field as a bit array and uses its receive MCS bitmask to find the highest
 * spatial-stream count it advertises. The bitmask slice and the stream result are each computed on
 * first use and cached. A list of MCS rates can also be stored alongside through McsRates.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Provides functionality for parsing tagged parameters in IEEE 802.11 management frames.
/// </summary>
public static partial class WifiRates
{
	/// <summary>
	/// Represents a parser for IEEE 802.11 Tagged Parameters.
	/// </summary>
	public sealed partial class StreamCapability
	{
		public StreamCapability(byte[] rawBytes)
		{
			this.RawBytes = rawBytes;
			this.Bits = WlanHelpers.ToBitArray(this.RawBytes);
		}

		public int? Streams
		{
			get
			{
				// Computed once. Bits 0-7 mean one stream, 8-15 two, 16-23 three and 24-31 four,
				// and the highest group with any set bit wins: bits 3 and 17 give 3. No set bit in
				// 0-31 gives 0, and later bits are ignored.
				if (this.streams == null)
				{
					this.streams = new int?(0);
					for (int i = 0; i < this.RxMcsBitmask().Length; i++)
					{
						bool flag2 = !this.RxMcsBitmask()[i];
						if (!flag2)
						{
							if (i >= 0 && i < 8)
							{
								this.streams = new int?(Math.Max(this.streams.Value, 1));
							}
							else
							{
								if (i >= 8 && i < 16)
								{
									this.streams = new int?(Math.Max(this.streams.Value, 2));
								}
								else
								{
									if (i >= 16 && i < 24)
									{
										this.streams = new int?(Math.Max(this.streams.Value, 3));
									}
									else
									{
										if (i >= 24 && i < 32)
										{
											this.streams = new int?(Math.Max(this.streams.Value, 4));
										}
									}
								}
							}
						}
					}
				}
				return this.streams;
			}
		}

		public BitArray Bits;

		public byte[] RawBytes;

		private BitArray cachedBits;

		private int? cachedA = null;

		private ushort? cachedShort = null;

		private int? cachedB = null;

		private int? cachedC = null;

		private int? cachedD = null;

		private int? cachedE = null;

		private int? cachedF = null;

		private uint? cachedUInt = null;

		private int? streams = null;

		public List<double> valueList;

		/// <summary>The Rx MCS bitmask (bits 0-76).</summary>
		public BitArray RxMcsBitmask() => cachedBits ?? (cachedBits = WlanHelpers.SliceBits(Bits, 0, 76));

		public List<double> McsRates
		{
			get => valueList;
			set => valueList = value;
		}
	}
}
