using System;
using System.Collections;
using System.Collections.ObjectModel;
using WinFi.Shared.PCAP;
using WinFi.Shared.PCAP.Elements;

#pragma warning disable CA1416 //This call site is reachable on all platforms

public sealed class FrameParser
{
    public FrameParser()
    {
    }

    private static string Det_Log = "1632283570";

    public static ObservableCollection<BeaconInfo> ParseBeaconFrames(byte[] ms, int pcap_magic)
    {
        try
        {
            var _ms = new ByteBuffer();
            _ms.Append(ms);
            return ParseBeaconFrames(_ms, pcap_magic);
        }
        catch (Exception e)
        {
            Spectrum.Views.WinFiApp.LogException(Det_Log, Spectrum.Views.WinFiApp.GetCallerName(), e);
            return null!;
        }
    }

    public static ObservableCollection<BeaconInfo> ParseDataFrames(byte[] ms, int pcap_magic)
    {
        try
        {
            var _ms = new ByteBuffer();
            _ms.Append(ms);
            return ParseDataFrames(_ms, pcap_magic);
        }
        catch (Exception e)
        {
            Spectrum.Views.WinFiApp.LogException(Det_Log, Spectrum.Views.WinFiApp.GetCallerName(), e);
            return null!;
        }
    }

    public static ObservableCollection<BeaconInfo> ParseBeaconFrames(ByteBuffer ms, int pcap_magic)
    {
        var _new = new ObservableCollection<BeaconInfo>();
        try
        {
            while (true)
            {
                var p = new Packet();
                if (ms.Count > CaptureLimits.PacketHeaderSize)
                {
                    p.packet_header = new Packet_Header(ms.Dequeue(CaptureLimits.PacketHeaderSize));

                    if (ms.Count > 4)
                    {
                        if (pcap_magic == 105)
                        {
                            ms.Dequeue(4);

                            var radio_tap_header_len = ms.Peek(2);

                            //Convert Byte Array to BitArray

                            var bitArray = WlanHelpers.ToBitArray(radio_tap_header_len);

                            //Copy first 2 bits as Byte
                            //Not Singel Bit; because of different written values
                            var tmp_radio_flags = new BitArray(8);
                            tmp_radio_flags[0] = bitArray[2];
                            tmp_radio_flags[1] = bitArray[3];

                            var array = new byte[1];
                            tmp_radio_flags.CopyTo(array, 0);
                            var radio_flags = array[0];

                            var tmp_radio_type = new BitArray(8);
                            tmp_radio_type[0] = bitArray[4];
                            tmp_radio_type[1] = bitArray[5];
                            tmp_radio_type[2] = bitArray[6];
                            tmp_radio_type[3] = bitArray[7];

                            var array1 = new byte[1];
                            tmp_radio_type.CopyTo(array1, 0);


                            var radio_type = array1[0];


                            if (radio_flags == 0) //00 - Management
                            {
                                if (radio_type == 8) //1000 - Beacon
                                {
                                    var bfh = ms.Dequeue(36);
                                    p.beacon_frame_header = new Beacon_Frame_Header(bfh);

                                    if (ms.Count >= p.packet_header.incl_len - (bfh?.Length ?? 0) - 4)
                                    {
                                        p.data = ms.Dequeue(p.packet_header.incl_len - (bfh?.Length ?? 0) - 4);
                                        _new.Add(new BeaconInfo(p));
                                        ms.Dequeue(4);
                                    }
                                    else
                                    {
                                        ms.Dequeue(p.packet_header.incl_len - 36);
                                    }
                                }
                                else if (radio_type == 44) //10 11 - Probe
                                {
                                    ms.Dequeue(p.packet_header.incl_len);
                                }
                                else
                                {
                                    ms.Dequeue(p.packet_header.incl_len);
                                }
                            }
                            else if (radio_flags == 1) //01 - Control
                            {
                                ms.Dequeue(p.packet_header.incl_len);
                            }
                            else if (radio_flags == 2) //10 - Data
                            {
                                ms.Dequeue(p.packet_header.incl_len);
                            }
                            else
                            {
                                ms.Dequeue(p.packet_header.incl_len);
                            }
                        }
                        else if (pcap_magic == 127)
                        {
                            var buffer2 = ms.Peek(4);
                            var radio_tap_header_len = BitConverter.ToInt16(buffer2, 2);


                            if (ms.Count > radio_tap_header_len)
                            {
                                p.radio_tap_header = new Radio_Tap_Header(ms.Dequeue(radio_tap_header_len));

                                if (ms.Count > 2)
                                {
                                    var mbuff1 = ms.Peek(2);

                                    //Convert Byte Array to BitArray

                                    var bitArray1 = WlanHelpers.ToBitArray(mbuff1);

                                    //Copy first 2 bits as Byte
                                    //Not Singel Bit; because of different written values
                                    var tmp_radio_flags = new BitArray(8);
                                    tmp_radio_flags[0] = bitArray1[2];
                                    tmp_radio_flags[1] = bitArray1[3];

                                    var array2 = new byte[1];
                                    tmp_radio_flags.CopyTo(array2, 0);

                                    var radio_flags = array2[0];

                                    var tmp_radio_type = new BitArray(8);
                                    tmp_radio_type[0] = bitArray1[4];
                                    tmp_radio_type[1] = bitArray1[5];
                                    tmp_radio_type[2] = bitArray1[6];
                                    tmp_radio_type[3] = bitArray1[7];

                                    var array3 = new byte[1];
                                    tmp_radio_type.CopyTo(array3, 0);

                                    var radio_type = array3[0];


                                    if (radio_flags == 0) //00 - Management
                                    {
                                        if (radio_type == 8) //1000 - Beacon
                                        {
                                            var buffer3 = ms.Dequeue(36);
                                            p.beacon_frame_header = new Beacon_Frame_Header(buffer3);


                                            var buff_var1 = p.packet_header.incl_len;
                                            var new_packet = buff_var1 - radio_tap_header_len - (buffer3?.Length ?? 0);

                                            if (ms.Count >= new_packet)
                                            {
                                                p.data = ms.Dequeue(new_packet);
                                                _new.Add(new BeaconInfo(p));
                                            }
                                            else
                                            {
                                                ms.Dequeue(new_packet);
                                            }
                                        }
                                        else if (radio_type == 44) //10 11 - Probe
                                        {
                                            ms.Dequeue(p.packet_header.incl_len - radio_tap_header_len);
                                        }
                                        else
                                        {
                                            ms.Dequeue(p.packet_header.incl_len - radio_tap_header_len);
                                        }
                                    }
                                    else if (radio_flags == 1) //01 - Control
                                    {
                                        ms.Dequeue(p.packet_header.incl_len - radio_tap_header_len);
                                    }
                                    else if (radio_flags == 2) //10 - Data
                                    {
                                        ms.Dequeue(p.packet_header.incl_len - radio_tap_header_len);
                                    }
                                    else
                                    {
                                        ms.Dequeue(p.packet_header.incl_len - radio_tap_header_len);
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            ms.Dequeue(p.packet_header.incl_len);
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }

                if (ms.Count <= 0)
                    break;
            }
        }
        catch (Exception e)
        {
            Spectrum.Views.WinFiApp.LogException(Det_Log, Spectrum.Views.WinFiApp.GetCallerName(), e);
        }

        return _new;
    }

    public static ObservableCollection<BeaconInfo> ParseDataFrames(ByteBuffer ms, int pcap_magic)
    {
        var _new = new ObservableCollection<BeaconInfo>();

        try
        {
            while (ms.Count > 28)
            {
                var ph = ms.Dequeue(28);
                var p_header = new RecordHeader3(ph);

                if (p_header.HeaderId == RecordHeader2.Kind06)
                {
                    if (pcap_magic == 127)
                    {
                        var trailer_offset = p_header.TrailerOffset.GetValueOrDefault();
                        var padding_len = p_header.Flags.GetValueOrDefault() - trailer_offset - p_header.HeaderLength;

                        var p = new Packet();

                        if (ms.Count > CaptureLimits.PacketHeaderSize)
                        {
                            if (ms.Count > 4)
                            {
                                var buffer2 = ms.Peek(4);
                                var radio_tap_header_len = BitConverter.ToInt16(buffer2, 2);


                                if (ms.Count > radio_tap_header_len)
                                {
                                    p.radio_tap_header = new Radio_Tap_Header(ms.Dequeue(radio_tap_header_len));

                                    var buffer3 = ms.Peek(2);

                                    //Convert Byte Array to BitArray

                                    var bitArray1 = WlanHelpers.ToBitArray(buffer3);

                                    //Copy first 2 bits as Byte
                                    //Not Singel Bit; because of different written values
                                    var tmp_radio_flags = new BitArray(8);
                                    tmp_radio_flags[0] = bitArray1[2];
                                    tmp_radio_flags[1] = bitArray1[3];

                                    var array2 = new byte[1];
                                    tmp_radio_flags.CopyTo(array2, 0);

                                    var radio_flags = array2[0];

                                    var tmp_radio_type = new BitArray(8);
                                    tmp_radio_type[0] = bitArray1[4];
                                    tmp_radio_type[1] = bitArray1[5];
                                    tmp_radio_type[2] = bitArray1[6];
                                    tmp_radio_type[3] = bitArray1[7];

                                    var array3 = new byte[1];
                                    tmp_radio_type.CopyTo(array3, 0);

                                    var radio_type = array3[0];


                                    if (radio_flags == 0) //00 - Management
                                    {
                                        if (radio_type == 8) //1000 - Beacon
                                        {
                                            var buffer4 = ms.Dequeue(36);
                                            p.beacon_frame_header = new Beacon_Frame_Header(buffer4);

                                            var new_packet = trailer_offset - radio_tap_header_len -
                                                (buffer4?.Length ?? 0);


                                            if (ms.Count >= new_packet)
                                            {
                                                p.data = ms.Dequeue(new_packet);
                                                _new.Add(new BeaconInfo(p));
                                                ms.Dequeue(4);
                                                ms.Dequeue(padding_len);
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            ms.Dequeue(p_header.Flags.GetValueOrDefault() - 28 - radio_tap_header_len);
                                        }
                                    }
                                    else if (radio_flags == 1) //01 - Control
                                    {
                                        ms.Dequeue(p_header.Flags.GetValueOrDefault() - 28 - radio_tap_header_len);
                                    }
                                    else if (radio_flags == 2) //10 - Data
                                    {
                                        ms.Dequeue(p_header.Flags.GetValueOrDefault() - 28 - radio_tap_header_len);
                                    }
                                    else
                                    {
                                        ms.Dequeue(p_header.Flags.GetValueOrDefault() - 28 - radio_tap_header_len);
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        ms.Dequeue(p_header.Flags.GetValueOrDefault() - 28);
                    }
                }
                else
                {
                    ms.Dequeue(p_header.Flags.GetValueOrDefault() - 28);
                }
            }
        }
        catch (Exception e)
        {
            Spectrum.Views.WinFiApp.LogException(Det_Log, Spectrum.Views.WinFiApp.GetCallerName(), e);
        }

        return _new;
    }
}
#pragma warning restore CA1416 //This call site is reachable on all platforms
