using System;
using System.IO;

public sealed class Int32Record
{
    #region Constructor
    public Int32Record()
    {
    }
    #endregion
    #region Fields
    public int AppID;
    public int byteLength = 4;
    public int Value { get => AppID; set => AppID = value; }
    #endregion
    #region Methods
    public byte[] ToBytes()
    {
        try
        {
            byte[] appId = new byte[byteLength];
            BitConverter.GetBytes(AppID).CopyTo(appId, 0);
            return appId;
        }
        catch { }
        return null;
    }

    public void ReadFrom(BinaryReader br)
    {
        try
        {
            AppID = br.ReadInt32();
        }
        catch { }
    }

    #endregion
}
