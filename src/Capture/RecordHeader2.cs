using System;

public sealed class RecordHeader2
{
    #region constructors

    public RecordHeader2(byte[] data)
    {
        RawData = data;

        Signature = BitConverter.ToInt32(RawData, 0);

        Kind = BitConverter.ToInt32(RawData, 8);
        if (Kind == 0x1A2B3C4D)
        {
            IsSigned = false;
        }
        else if (Kind == 0x4D3C2B1A)
        {
            IsSigned = true;
        }

        Flags = BitConverter.ToInt32(RawData, 4);

        Group = BitConverter.ToInt16(RawData, 12);
        Index = BitConverter.ToInt16(RawData, 14);

        Reserved = WlanHelpers.SliceBytes(RawData, 16, 8);

        if (RawData.Length > HeaderSize)
        {
            Payload = WlanHelpers.SliceBytes(RawData, 24, RawData.Length - HeaderSize);
        }
    }

    #endregion constructors
    #region variables

    public int HeaderSize = 28;

    public byte[] RawData;

    #endregion variables
    #region property

    public static uint CrcSeedOne = 0xA1B2C3D4;
    public static uint CrcSeedTwo = 0xD4C3B2A1;
    public static uint CrcSeedThree = 0xA1B23C4D;
    public static uint CrcSeedFour = 0x4D3CB2A1;
    public int? Signature;

    public static int MagicNumber = 0x0A0D0D0A;
    public bool? IsSigned;
    public bool? IsDirty;
    public int? Kind;

    public int? Flags;

    public static int Kind01 = 0x0001;
    public static int Kind02 = 0x0002;
    public static int Kind03 = 0x0003;
    public static int Kind04 = 0x0004;
    public static int Kind05 = 0x0005;
    public static int Kind06 = 0x0006;
    public static int Kind07 = 0x0007;
    public static int Kind08 = 0x0008;
    public static int Kind09 = 0x0009;
    public static int Kind10 = 0x000A;

    public static int Event01 = 0x0201;  // 513
    public static int Event02 = 0x0202;  // 514
    public static int Event03 = 0x0203;  // 515
    public static int Event04 = 0x0204;  // 516
    public static int Event05 = 0x0205;  // 517
    public static int Event06 = 0x0206;  // 518
    public static int Event07 = 0x0207;  // 519
    public static int Event08 = 0x0208;  // 520
    public static int Event09 = 0x0209;  // 521
    public static int Event10 = 0x0210;  // 528
    public static int Event11 = 0x0211;  // 529
    public static int Event12 = 0x0212;  // 530
    public static int Event13 = 0x0213;  // 531
    public static int Event14 = 0x0214;  // 532
    public static int Event15 = 0x0215;  // 533
    public static int Event16 = 0x0216;  // 534
    public static int Event17 = 0x0217;  // 535
    public static int Event18 = 0x0218;  // 536
    public static int Event19 = 0x0219;  // 537
    public static int Event20 = 0x0220;  // 544
    public static int Event21 = 0x0221;  // 545
    public static int Event22 = 0x0222;  // 546

    public static int Capacity = 0x0BAD;  // 2989
    public static int MaskBits = 0x40000BAD; // 1073744813
    public int? Group;
    public int? Index;

    public byte[] Reserved;

    public byte[] Payload;

    #endregion property

    #region public methods

    public bool HasMagic()
    {
        return !(Signature == RecordHeader2.MagicNumber) ? false : true;
    }

    #endregion public methods
}
