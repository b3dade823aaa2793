using System.Collections;
using System.Collections.Generic;

public static partial class MediaTypes
{
	public sealed partial class MediaReader
	{
		public BitArray Bits;

		public byte[] Data;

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
			Bits = WlanHelpers.ToBitArray(Data);
		}

		public int? Streams
		{
			get
			{
				if (streamCount == null)
				{
					streamCount = 0;
					if (bek().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 1;
					}
					if (bel().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 2;
					}
					if (bem().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 3;
					}
					if (ben().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 4;
					}
					if (beo().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 5;
					}
					if (bep().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 6;
					}
					if (beq().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 7;
					}
					if (ber().GetValueOrDefault() != StreamKind.None)
					{
						streamCount = 8;
					}
				}
				return streamCount;
			}
		}
	}
}
