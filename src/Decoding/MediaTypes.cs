/*
 * Decodes eight two-bit per-stream maximum-MCS fields from a byte array and counts the streams in
 * use. The constructor converts the bytes to a BitArray once. Each StreamN accessor decodes its
 * field from that array on first call and caches it, and Streams builds on those accessors and
 * caches its own result as well.
 */
using System.Collections;
using System.Collections.Generic;

public static partial class MediaTypes
{
	public sealed partial class MediaReader
	{
		public BitArray Bits;

		public byte[] Data;

		/// <summary>
		/// The eight nullable fields are per-stream caches: null means not yet decoded. Once set, a
		/// value stays fixed, even if Bits or Data are later replaced.
		/// </summary>
		private StreamKind? stream1Kind;

		private StreamKind? stream2Kind;

		private StreamKind? stream3Kind;

		private StreamKind? stream4Kind;

		private StreamKind? stream5Kind;

		private StreamKind? stream6Kind;

		private StreamKind? stream7Kind;

		private StreamKind? stream8Kind;

		private int? streamCount;

		public List<double> Samples;

		public MediaReader(byte[] data)
		{
			Data = data;
			// Bits is built only here, so every stream accessor reads from this snapshot of the
			// input.
			Bits = WlanHelpers.ToBitArray(Data);
		}

		/// <summary>
		/// Stream N uses bit offset 2*(N-1) with width 2, so streams 1 to 8 cover bits 0 to 15.
		/// </summary>
		public StreamKind? Stream1() => stream1Kind ?? (stream1Kind = (StreamKind)WlanHelpers.BitsToFirstByte(Bits, 0, 2));

		public StreamKind? Stream2() => stream2Kind ?? (stream2Kind = (StreamKind)WlanHelpers.BitsToFirstByte(Bits, 2, 2));

		public StreamKind? Stream3() => stream3Kind ?? (stream3Kind = (StreamKind)WlanHelpers.BitsToFirstByte(Bits, 4, 2));

		public StreamKind? Stream4() => stream4Kind ?? (stream4Kind = (StreamKind)WlanHelpers.BitsToFirstByte(Bits, 6, 2));

		public StreamKind? Stream5() => stream5Kind ?? (stream5Kind = (StreamKind)WlanHelpers.BitsToFirstByte(Bits, 8, 2));

		public StreamKind? Stream6() => stream6Kind ?? (stream6Kind = (StreamKind)WlanHelpers.BitsToFirstByte(Bits, 10, 2));

		public StreamKind? Stream7() => stream7Kind ?? (stream7Kind = (StreamKind)WlanHelpers.BitsToFirstByte(Bits, 12, 2));

		public StreamKind? Stream8() => stream8Kind ?? (stream8Kind = (StreamKind)WlanHelpers.BitsToFirstByte(Bits, 14, 2));

		public int? Streams
		{
			get
			{
				// The count is the highest-numbered stream that is not None, so gaps are counted.
				// For example, if streams 1 and 3 are set and stream 2 is None, the count is 3,
				// and if all eight are None it stays 0.
				if (streamCount == null)
				{
					streamCount = 0;
					if (Stream1().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 1;
					}
					if (Stream2().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 2;
					}
					if (Stream3().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 3;
					}
					if (Stream4().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 4;
					}
					if (Stream5().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 5;
					}
					if (Stream6().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 6;
					}
					if (Stream7().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 7;
					}
					if (Stream8().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 8;
					}
				}
				return streamCount;
			}
		}
	}

	/// <summary>Maximum HE-MCS of one spatial stream (two bits of the HE-MCS map).</summary>
	public enum StreamKind
	{
		Mcs0To7,
		Mcs0To9,
		Mcs0To11,
		/// <summary>
		/// None has the value 3, the two-bit pattern with both bits set.
		/// </summary>
		None
	}
}
