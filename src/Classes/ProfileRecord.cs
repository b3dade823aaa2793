using System;

#region

public sealed class ProfileRecord
{
    public string Tag;
    public string Title;
    public string Author;
    public string Company;
    public string Product;
    public string Model;
    public string Serial;
    public string Firmware;
    public string Hardware;
    public string Notes;
    public string Footer;

    public byte Flag1;
    public byte Flag2;
    public byte Flag3;
    public byte Flag4;
    public byte Flag5;
    public byte Flag6;
    public byte Flag7;
    public byte Flag8;

    public long Value1;
    public long Value2;
    public long Value3;
    public long Value4;
    public long Value5;
    public long Value6;
    public long Value7;
    public long Value8;

    public int Revision = 1534;
    public int Count => Revision;
    public byte[] Get_Bytes() => ToBytes();

    public ProfileRecord()
    {
        Tag = String.Empty;
        Title = String.Empty;
        Author = String.Empty;
        Company = String.Empty;
        Product = String.Empty;
        Model = String.Empty;
        Serial = String.Empty;
        Firmware = String.Empty;
        Hardware = String.Empty;
        Notes = String.Empty;
        Footer = String.Empty;

        Flag1 = 0;
        Flag2 = 0;
        Flag3 = 0;
        Flag4 = 0;
        Flag5 = 0;
        Flag6 = 0;
        Flag7 = 0;
        Flag8 = 0;

        Value1 = 0;
        Value2 = 0;
        Value3 = 0;
        Value4 = 0;
        Value5 = 0;
        Value6 = 0;
        Value7 = 0;
        Value8 = 0;
    }

    public ProfileRecord(byte[] filebyte)
    {
        var mState = new ByteBuffer();
        mState.Append(filebyte);

        var buff = mState.Dequeue(15);
        Tag = System.Text.Encoding.UTF8.GetString(buff).Replace("\0", string.Empty);
        Title = System.Text.Encoding.UTF8.GetString(mState.Dequeue(100)).Replace("\0", string.Empty);
        Author = System.Text.Encoding.UTF8.GetString(mState.Dequeue(100)).Replace("\0", string.Empty);
        Company = System.Text.Encoding.UTF8.GetString(mState.Dequeue(100)).Replace("\0", string.Empty);
        Product = System.Text.Encoding.UTF8.GetString(mState.Dequeue(100)).Replace("\0", string.Empty);
        Model = System.Text.Encoding.UTF8.GetString(mState.Dequeue(100)).Replace("\0", string.Empty);
        Serial = System.Text.Encoding.UTF8.GetString(mState.Dequeue(100)).Replace("\0", string.Empty);
        Firmware = System.Text.Encoding.UTF8.GetString(mState.Dequeue(100)).Replace("\0", string.Empty);
        Hardware = System.Text.Encoding.UTF8.GetString(mState.Dequeue(100)).Replace("\0", string.Empty);
        Notes = System.Text.Encoding.UTF8.GetString(mState.Dequeue(512)).Replace("\0", string.Empty);
        Footer = System.Text.Encoding.UTF8.GetString(mState.Dequeue(135)).Replace("\0", string.Empty);
        Flag1 = mState.Dequeue(1)[0];
        Flag2 = mState.Dequeue(1)[0];
        Flag3 = mState.Dequeue(1)[0];
        Flag4 = mState.Dequeue(1)[0];
        Flag5 = mState.Dequeue(1)[0];
        Flag6 = mState.Dequeue(1)[0];
        Flag7 = mState.Dequeue(1)[0];
        Flag8 = mState.Dequeue(1)[0];
        Value1 = BitConverter.ToInt64(mState.Dequeue(8), 0);
        Value2 = BitConverter.ToInt64(mState.Dequeue(8), 0);
        Value3 = BitConverter.ToInt64(mState.Dequeue(8), 0);
        Value4 = BitConverter.ToInt64(mState.Dequeue(8), 0);
        Value5 = BitConverter.ToInt64(mState.Dequeue(8), 0);
        Value6 = BitConverter.ToInt64(mState.Dequeue(8), 0);
        Value7 = BitConverter.ToInt64(mState.Dequeue(8), 0);
        Value8 = BitConverter.ToInt64(mState.Dequeue(8), 0);
    }

    public byte[] ToBytes()
    {
        try
        {
            var mem = new System.Collections.Generic.List<byte>();

            if (Tag == null)
                Tag = string.Empty;

            mem.AddRange(WlanHelpers.CopyUtf8Prefix(Tag, 15));

            if (Title == null)
                Title = string.Empty;

            if (Author == null)
                Author = string.Empty;

            if (Company == null)
                Company = string.Empty;

            if (Product == null)
                Product = string.Empty;

            if (Model == null)
                Model = string.Empty;

            if (Serial == null)
                Serial = string.Empty;

            if (Firmware == null)
                Firmware = string.Empty;

            if (Hardware == null)
                Hardware = string.Empty;

            mem.AddRange(WlanHelpers.CopyUtf8Prefix(Title, 100));
            mem.AddRange(WlanHelpers.CopyUtf8Prefix(Author, 100));
            mem.AddRange(WlanHelpers.CopyUtf8Prefix(Company, 100));
            mem.AddRange(WlanHelpers.CopyUtf8Prefix(Product, 100));
            mem.AddRange(WlanHelpers.CopyUtf8Prefix(Model, 100));
            mem.AddRange(WlanHelpers.CopyUtf8Prefix(Serial, 100));
            mem.AddRange(WlanHelpers.CopyUtf8Prefix(Firmware, 100));
            mem.AddRange(WlanHelpers.CopyUtf8Prefix(Hardware, 100));


            if (Notes == null)
                Notes = string.Empty;

            mem.AddRange(WlanHelpers.CopyUtf8Prefix(Notes, 512));

            if (Footer == null)
                Footer = string.Empty;

            mem.AddRange(WlanHelpers.CopyUtf8Prefix(Footer, 135));

            mem.Add(Flag1);
            mem.Add(Flag2);
            mem.Add(Flag3);
            mem.Add(Flag4);
            mem.Add(Flag5);
            mem.Add(Flag6);
            mem.Add(Flag7);
            mem.Add(Flag8);
            mem.AddRange(BitConverter.GetBytes(Value1));
            mem.AddRange(BitConverter.GetBytes(Value2));
            mem.AddRange(BitConverter.GetBytes(Value3));
            mem.AddRange(BitConverter.GetBytes(Value4));
            mem.AddRange(BitConverter.GetBytes(Value5));
            mem.AddRange(BitConverter.GetBytes(Value6));
            mem.AddRange(BitConverter.GetBytes(Value7));
            mem.AddRange(BitConverter.GetBytes(Value8));

            var _byte = new byte[mem.Count];
            mem.CopyTo(0, _byte, 0, mem.Count);
#pragma warning disable IDISP001
            return _byte;
#pragma warning restore IDISP001
        }
        catch
        {
            return null!;
        }
    }

    public void ReadFrom(System.IO.BinaryReader fileStream)
    {
        try
        {
            byte[] buff = fileStream.ReadBytes(15);
            Tag = System.Text.Encoding.UTF8.GetString(buff).Replace("\0", string.Empty);

            var buff_Title = fileStream.ReadBytes(100);
            var buff_Author = fileStream.ReadBytes(100);
            var buff_Company = fileStream.ReadBytes(100);
            var buff_Product = fileStream.ReadBytes(100);
            var buff_Model = fileStream.ReadBytes(100);
            var buff_Serial = fileStream.ReadBytes(100);
            var buff_Firmware = fileStream.ReadBytes(100);
            var buff_Hardware = fileStream.ReadBytes(100);

            Title = System.Text.Encoding.UTF8.GetString(buff_Title).Replace("\0", string.Empty);
            Author = System.Text.Encoding.UTF8.GetString(buff_Author).Replace("\0", string.Empty);
            Company = System.Text.Encoding.UTF8.GetString(buff_Company).Replace("\0", string.Empty);
            Product = System.Text.Encoding.UTF8.GetString(buff_Product).Replace("\0", string.Empty);
            Model = System.Text.Encoding.UTF8.GetString(buff_Model).Replace("\0", string.Empty);
            Serial = System.Text.Encoding.UTF8.GetString(buff_Serial).Replace("\0", string.Empty);
            Firmware = System.Text.Encoding.UTF8.GetString(buff_Firmware).Replace("\0", string.Empty);
            Hardware = System.Text.Encoding.UTF8.GetString(buff_Hardware).Replace("\0", string.Empty);

            var buff_Notes = fileStream.ReadBytes(512);
            Notes = System.Text.Encoding.UTF8.GetString(buff_Notes).Replace("\0", string.Empty);

            var buff_Footer = fileStream.ReadBytes(135);
            Footer = System.Text.Encoding.UTF8.GetString(buff_Footer).Replace("\0", string.Empty);

            Flag1 = fileStream.ReadByte();
            Flag2 = fileStream.ReadByte();
            Flag3 = fileStream.ReadByte();
            Flag4 = fileStream.ReadByte();
            Flag5 = fileStream.ReadByte();
            Flag6 = fileStream.ReadByte();
            Flag7 = fileStream.ReadByte();
            Flag8 = fileStream.ReadByte();
            Value1 = fileStream.ReadInt64();
            Value2 = fileStream.ReadInt64();
            Value3 = fileStream.ReadInt64();
            Value4 = fileStream.ReadInt64();
            Value5 = fileStream.ReadInt64();
            Value6 = fileStream.ReadInt64();
            Value7 = fileStream.ReadInt64();
            Value8 = fileStream.ReadInt64();
        }
        catch { /* do nothing */ }
    }
}

#endregion
