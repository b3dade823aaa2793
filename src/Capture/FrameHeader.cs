using System;
using System.IO;

public sealed class FrameHeader
{
    public FrameHeader()
    {
    }
    #region public variables

    public short Tag = 0;
    public int Value = 0;
    public int Size = 6;

    #endregion public variables
    #region public methods

    // Convert object to byte array.
    public byte[] ToBytes()
    {
        try
        {
            var buf = new byte[Size];

            BitConverter.GetBytes(Tag).CopyTo(buf, 0);
            BitConverter.GetBytes(Value).CopyTo(buf, 2);

            return buf;
        }
        catch { }

        return null;
    }

    // Convert binary value to object.
    public void ReadFrom(BinaryReader reader)
    {
        try
        {
            Tag = reader.ReadInt16();
            Value = reader.ReadInt32();
        }
        catch { }
    }

    #endregion public methods
}
