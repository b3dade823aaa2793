/*
 * Parses and rebuilds a small frame laid out as Int16 Tag, Int16 Version, an optional payload,
 * Int16 Checksum and Int16 Trailer, in machine byte order. HeaderSize 8 is the total of the four
 * fixed fields.
 */
using System;

public sealed class RadioFrame{
	public byte[] rawBytes=null;
	public int HeaderSize=8;
	public short? Tag=null;
	public short? Version=null;
	public byte[] Payload=null;
	public short? Checksum=null;
	public short? Trailer=null;
	public RadioFrame(){
	}

	public RadioFrame(byte[] bytes){
		this.rawBytes=bytes;
		// Under 8 bytes every field stays null.
		bool tooShort=this.rawBytes.Length<this.HeaderSize;
		if(tooShort){
			return;
		}

		this.Tag=new short?(BitConverter.ToInt16(this.rawBytes,0));
		this.Version=new short?(BitConverter.ToInt16(this.rawBytes,2));
		int payloadLength=0;
		bool hasPayload=this.rawBytes.Length>this.HeaderSize;
		if(hasPayload){
			// For 12 bytes, a 4-byte payload is taken at offset 4, Checksum is read at 8 and
			// Trailer at 10.
			payloadLength=this.rawBytes.Length-this.HeaderSize;
			this.Payload=WlanHelpers.SliceBytes(this.rawBytes,4,payloadLength);
		}

		this.Checksum=new short?(BitConverter.ToInt16(this.rawBytes,4+payloadLength));
		this.Trailer=new short?(BitConverter.ToInt16(this.rawBytes,6+payloadLength));
	}

	public byte[] ToBytes(){
		try{
			System.Collections.Generic.List<byte> bytes=new System.Collections.Generic.List<byte>();
			// Null fields are written as 0, so a frame parsed from a too-short array rebuilds as 8
			// zero bytes.
			bytes.AddRange(System.BitConverter.GetBytes(this.Tag.GetValueOrDefault()));
			bytes.AddRange(System.BitConverter.GetBytes(this.Version.GetValueOrDefault()));
			if(this.Payload!=null){
				bytes.AddRange(this.Payload);
			}
			bytes.AddRange(System.BitConverter.GetBytes(this.Checksum.GetValueOrDefault()));
			bytes.AddRange(System.BitConverter.GetBytes(this.Trailer.GetValueOrDefault()));
			byte[] result=new byte[bytes.Count];
			bytes.CopyTo(0,result,0,bytes.Count);
			return result;
		} catch{
		}

		return null;
	}
}
