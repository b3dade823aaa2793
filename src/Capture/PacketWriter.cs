/*
 * Writes capture records to a file opened through the RecordFile base class. BuildRecord assembles
 * one beacon record from either a model or a BeaconInfo, and creates and caches the record header
 * on the packet the first time. The Send methods and SwitchChannelAsync write the base class's
 * header, payload, body, trailer and record models straight to the writer's stream. Each public
 * operation catches and logs its own exceptions, so callers get a null result or a completed task
 * instead of an exception.
 */
using System;
using System.Threading.Tasks;
using System.Net.Sockets;
using SharpPcap.LibPcap;
using PacketDotNet;
using WinFi;
using WinFi.Shared.PCAP.Elements;
using System.Collections.Generic;
using Spectrum.Views;

public sealed class PacketWriter: RecordFile
{
	private static string _Namespace=$"{App.AppName}.{nameof(PacketWriter)}";
	/// <summary>
	/// Opens the file at once, so each writer is bound to one path; CheckReady then reports the
	/// base class status.
	/// </summary>
	public PacketWriter(string path)
	{
		Open(path);
	}
	public bool CheckReady()
	{
		bool isReady=Read_Status();
		return isReady;
	}
	public void Close()
	{
		Close_File();
	}
	public byte[] BuildRecord(WiFi_Model model)
	{
		try
		{
			var packetBytes=new List<byte>();
			var recordHeaderBytes=new byte[16];
			var radioTapHeaderBytes=model.Packet.radio_tap_header.data;
			var dot11Bytes=model.Packet.beacon_frame_header.bytes;
			
			var iesBytes=new byte[0];
			
			// Information elements come from the captured packet data when present, otherwise from
			// the BSS entry's IE bytes.
			if(model.Packet.data!=null)
			{
				iesBytes=model.Packet.data;
			}else{
				iesBytes=model.BSSEntry.IEs;
			}
			// The length excludes the record header: a radiotap header of 18 bytes, an 802.11
			// header of 24 and IEs of 200 give 242.
			var len=radioTapHeaderBytes.Length
				+dot11Bytes.Length
				+iesBytes.Length;
	   // The header is built once and stored on the packet, so later calls reuse it and the length
	   // it recorded.
	   if(model.Packet.packet_header==null)
	   {
		   var pheaderBytes=BeaconFrameBuilder.Bytes_PHeader(model.HostTimeStampValue,(uint)len);
		   model.Packet.packet_header=new Packet_Header(pheaderBytes);
	   }
			recordHeaderBytes=model.Packet.packet_header.bytes;

			// Record layout is record header, radiotap header, 802.11 header, then IEs; with a
			// 16-byte header and the lengths above, the result is 258 bytes.
			packetBytes.AddRange(recordHeaderBytes);
			packetBytes.AddRange(radioTapHeaderBytes);
			packetBytes.AddRange(dot11Bytes);
			packetBytes.AddRange(iesBytes);
			var tempBytes=new byte[packetBytes.Count];
			packetBytes.CopyTo(0,tempBytes,0,packetBytes.Count);

			var packet=tempBytes;
			return packet;

		}catch(Exception e)
		{
			WinFiApp.LogException(_Namespace,WinFiApp.GetCallerName(),e);
		}
		// Null means assembly threw, for example on a missing header or IE array; the exception
		// has already been logged.
		return null;
	}
	
    /// <summary>
    /// Same assembly as the model overload, reading the packet, BSS entry and host ticks through
    /// BeaconInfo's accessors.
    /// </summary>
    public byte[] BuildRecord(BeaconInfo info)
    {
        try
        {
            
            var packetBytes=new List<byte>();
			var recordHeaderBytes=new byte[16];
			var radioTapHeaderBytes=info.GetPacket().radio_tap_header.data;
            var dot11Bytes=info.GetPacket().beacon_frame_header.bytes;
			var iesBytes=new byte[0];

			if(info.GetPacket().data!=null)
			{
				iesBytes=info.GetPacket().data;
			}else{
				iesBytes=info.GetBssEntry().IEs;
			}
			var len=radioTapHeaderBytes.Length
				+dot11Bytes.Length
				+iesBytes.Length;

			if(info.GetPacket().packet_header==null)
			{
				var pheaderBytes=BeaconFrameBuilder.Bytes_PHeader(info.GetHostTicks(),(uint)len);
				info.GetPacket().packet_header=new Packet_Header(pheaderBytes);
			}
			recordHeaderBytes=info.GetPacket().packet_header.bytes;
			
			packetBytes.AddRange(recordHeaderBytes);
			packetBytes.AddRange(radioTapHeaderBytes);
			packetBytes.AddRange(dot11Bytes);
			packetBytes.AddRange(iesBytes);
			var tempBytes=new byte[packetBytes.Count];
			packetBytes.CopyTo(0,tempBytes,0,packetBytes.Count);
            var packet=tempBytes;
            return packet;
        }catch(Exception e)
        {
            WinFiApp.LogException(_Namespace,WinFiApp.GetCallerName(),e);
        }
        return null;
    }
	public async Task SwitchChannelAsync(short channel, int rate)
	{
		try
		{
			// The channel is set before SendHeaderAsync writes the header model, and the rate is
			// set before Write_AllAsync is given the record's Length.
			Get_HeaderModel().Channel=channel;
			// Each Send method logs its own failure and returns normally, so one failed write does
			// not stop the steps after it.
			await SendHeaderAsync();
			await SendPayloadAsync();
			await SendBodyAsync();
			Get_RecordModel().Rate=rate;
			await Write_AllAsync(Get_RecordModel().Length);
		}catch(Exception e)
		{
			WinFiApp.LogException(_Namespace,WinFiApp.GetCallerName(),e);
		}
	}
	public async Task SendHeaderAsync()
	{
		try
		{
			await Get_Writer().BaseStream.WriteAsync(Get_HeaderModel().Get_Bytes(),0,Get_HeaderModel().Count);
		}catch(Exception e)
		{
			WinFiApp.LogException(_Namespace,WinFiApp.GetCallerName(),e);
		}
	}
	public async Task SendPayloadAsync()
	{
		try
		{
			await Get_Writer().BaseStream.WriteAsync(Get_PayloadModel().Get_Bytes(),0,Get_PayloadModel().Count);
		}catch(Exception e)
		{
			WinFiApp.LogException(_Namespace,WinFiApp.GetCallerName(),e);
		}
	}
	public async Task SendBodyAsync()
	{
		try
		{
			await Get_Writer().BaseStream.WriteAsync(Get_BodyModel().Get_Bytes(),0,Get_BodyModel().Count);
		}catch(Exception e)
		{
			WinFiApp.LogException(_Namespace,WinFiApp.GetCallerName(),e);
		}
	}
	public async Task SendTrailerAsync()
	{
		try
		{
			await Get_Writer().BaseStream.WriteAsync(Get_TrailerModel().Get_Bytes(),0,Get_TrailerModel().Length);
		}catch(Exception e)
		{
			WinFiApp.LogException(_Namespace,WinFiApp.GetCallerName(),e);
		}
	}
	public async Task SendRecordAsync()
	{
		try
		{
			await Get_Writer().BaseStream.WriteAsync(Get_RecordModel().Get_Bytes(),0,Get_RecordModel().Length);
		}catch(Exception e)
		{
			WinFiApp.LogException(_Namespace,WinFiApp.GetCallerName(),e);
		}
	}
	public async Task WriteBufferAsync(List<byte> source)
	{
		try
		{
			byte[] data;
			// Copied into an array because the stream writes from a byte array; an empty list
			// writes zero bytes.
			data=new byte[source.Count];
			source.CopyTo(0,data,0,source.Count);
			await Get_Writer().BaseStream.WriteAsync(data,0,data.Length);
		}catch(Exception e)
		{
			WinFiApp.LogException(_Namespace,WinFiApp.GetCallerName(),e);
		}
	}
}
