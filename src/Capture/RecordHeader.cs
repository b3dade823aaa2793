/*
 * Maps a 12-byte record header: an Int64 Ticks at offset 0 and an Int32 Sequence at offset 8. The
 * Offset/TrailerOffset and Length/TrailerLength pairs are aliases of those two fields.
 */
using System;

public sealed class RecordHeader{
	public long Ticks=0L;
	public int Sequence=0;
	public int RecordSize=12;
	public long Offset { get => Ticks; set => Ticks = value; }
	public long TrailerOffset { get => Ticks; set => Ticks = value; }
	public int Length { get => Sequence; set => Sequence = value; }
	public int TrailerLength { get => Sequence; set => Sequence = value; }
	public int Size => RecordSize;
	public int Count => RecordSize;
	public byte[] Get_Bytes() => ToBytes();
	public RecordHeader(){
	}

	public RecordHeader(byte[] bytes){
		// A short or null array leaves any field that wasn't read at 0.
		try{
			this.Ticks=BitConverter.ToInt64(bytes,0);
			this.Sequence=BitConverter.ToInt32(bytes,8);
		} catch{
		}
	}

	public byte[] ToBytes(){
		try{
			byte[] bytes=new byte[this.RecordSize];
			BitConverter.GetBytes(this.Ticks).CopyTo(bytes,0);
			BitConverter.GetBytes(this.Sequence).CopyTo(bytes,8);
			return bytes;
		} catch{
		}

		return null;
	}

	/// <summary>
	/// Consumes 12 bytes from the reader.
	/// </summary>
	public void ReadFrom(System.IO.BinaryReader reader){
		try{
			this.Ticks=reader.ReadInt64();
			this.Sequence=reader.ReadInt32();
		} catch{
		}
	}
}
