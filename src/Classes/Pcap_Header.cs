using System;

#region

public sealed class FileHeader
{
    public byte[] Data;
    public static int? Seconds;
    public static int? Length;
    public static int? Width;
    public static int? LinkType { get => Width; set => Width = value; }
    public static int? Height;
    public static int? Options;
    public static byte[] Payload;
    public int HeaderSize = 20;


    public FileHeader()
    {
    }

    public FileHeader(byte[] raw)
    {
        Data = raw;
        Seconds = BitConverter.ToInt32(Data, 0);
        Length = BitConverter.ToInt32(Data, 4);
        Width = BitConverter.ToInt16(Data, 8);
        Height = BitConverter.ToInt16(Data, 10);
        Options = BitConverter.ToInt32(Data, 12);

        if (Data.Length > HeaderSize)
            Payload = WlanHelpers.SliceBytes(Data, 16, Data.Length - HeaderSize);
    }

    private static string Det_Log = "1634419445";
    public static byte[] ToBytes()
    {
        try
        {
            var data = new byte[Length.GetValueOrDefault()];
            var d0 = BitConverter.GetBytes(Seconds.GetValueOrDefault());
            d0.CopyTo(data, 0);
            var d1 = BitConverter.GetBytes(Length.GetValueOrDefault());
            d1.CopyTo(data, 0);
            var d2 = BitConverter.GetBytes(Width.GetValueOrDefault());
            d2.CopyTo(data, 0);
            var d3 = BitConverter.GetBytes(Height.GetValueOrDefault());
            d3.CopyTo(data, 0);
            var d4 = BitConverter.GetBytes(Options.GetValueOrDefault());
            d4.CopyTo(data, 0);
            Payload.CopyTo(data, 0);
            return data;
        }
        catch (Exception e)
        {
            Spectrum.Views.WinFiApp.LogException(Det_Log, Spectrum.Views.WinFiApp.GetCallerName(), e);
            return null!;
        }
    }
}

#endregion
