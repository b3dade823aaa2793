using System;

public sealed class RecordHeader3
{
	public RecordHeader3(byte[] barr)
	{
		this.RawData = barr;
		this.HeaderId = new int?(BitConverter.ToInt32(this.RawData, 0));
		this.Flags = new int?(BitConverter.ToInt32(this.RawData, 4));
		this.RecordCount = new int?(BitConverter.ToInt32(this.RawData, 8));
		this.TimestampLow = new int?(BitConverter.ToInt32(this.RawData, 12));
		this.TimestampHigh = new int?(BitConverter.ToInt32(this.RawData, 16));
		this.TrailerOffset = new int?(BitConverter.ToInt32(this.RawData, 20));
		this.Checksum = new int?(BitConverter.ToInt32(this.RawData, 24));
		int length = this.RawData.Length;
		int? trailerOffset = this.TrailerOffset;
		int? remainingValue;
		if (trailerOffset == null)
		{
			remainingValue = null;
		}
		else
		{
			remainingValue = new int?(length - trailerOffset.GetValueOrDefault());
		}
		int? remaining = remainingValue;
		int headerLength = this.HeaderLength;
		if (remaining.GetValueOrDefault() > headerLength && remaining != null)
		{
			this.Payload = WlanHelpers.SliceBytes(this.RawData, 28, this.RawData.Length - this.HeaderLength - this.TrailerOffset.GetValueOrDefault());
		}
	}

	public TimeSpan GetUptime()
	{
		long seconds = this.GetSeconds();
		TimeSpan timeSpan = TimeSpan.FromMilliseconds(seconds);
		TimeSpan result = timeSpan;
		return result;
	}

	public DateTime GetTimestamp()
	{
		long seconds = this.GetSeconds();
		DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		DateTime result = dateTime.AddMilliseconds(seconds);
		return result;
	}

	public long GetSeconds()
	{
		long ticks = this.GetTicks();
		long scaled = ticks / 1000000L;
		long seconds = scaled / 1000L;
		long result = seconds;
		return result;
	}

	public long GetTicks()
	{
		byte[] array = new byte[8];
		Array.Copy(BitConverter.GetBytes(this.TimestampLow.GetValueOrDefault()), 0, array, 0, 4);
		Array.Copy(BitConverter.GetBytes(this.TimestampHigh.GetValueOrDefault()), 0, array, 4, 4);
		long ticks = BitConverter.ToInt64(array, 0);
		return ticks;
	}

	public int HeaderLength = 32;

	public byte[] RawData;

	public int? HeaderId;

	public int? Flags;

	public int? RecordCount;

	public int? TimestampLow;

	public int? TimestampHigh;

	public int? TrailerOffset;

	public int? Checksum;

	public byte[] Payload;
}
