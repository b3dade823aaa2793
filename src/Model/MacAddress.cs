using System;
using System.Net.NetworkInformation;
using System.Text;

public sealed class MacAddress : IComparable
{
    #region Constructors (1) 

    public MacAddress(byte[] data)
    {
        if (data == null || data.Length == 0)
        {
            throw new ArgumentException(StringTable.aca(1626817321));
        }

        addressBytes = new byte[data.Length];
        Array.Copy(data, addressBytes, data.Length);

        foreach (byte part in addressBytes)
        {
            addressValue <<= 8;
            addressValue |= part;
        }
    }
    #endregion Constructors 

    #region Fields (1) 

    private string cachedText;
    #endregion Fields 

    #region Properties (1) 

    public int Length
    {
        get
        {
            return addressBytes.Length;
        }
    }

    #endregion Properties 

    #region Indexers (1) 

    public byte this[int index]
    {
        get
        {
            return addressBytes[index];
        }

        set
        {
            addressBytes[index] = value;
        }
    }

    #endregion Indexers 

    #region Methods (7) 

    public long GetAddressValue()
    {
        return addressValue;
    }

    public void SetAddressValue(long value)
    {
        addressValue = value;
    }

    public byte[] GetBytes()
    {
        return (byte[])addressBytes.Clone();
    }

    public int CompareTo(object obj)
    {
        if (obj == null)
        {
            return -1;
        }

        MacAddress other = obj as MacAddress;

        if (other != null)
        {
            for (int index = 0; index < other.Length; index++)
            {
                if (this[index] > other[index])
                {
                    return 1;
                }

                if (this[index] < other[index])
                {
                    return -1;
                }
            }
        }

        return 0;
    }

    public bool Matches(PhysicalAddress compareTo)
    {
        try
        {
            return compareTo != null && ByteArrays.SameBytes(GetBytes(), compareTo.GetAddressBytes());
        }
        catch (NullReferenceException)
        {
            return false;
        }
    }

    public override bool Equals(object obj)
    {
        MacAddress other = obj as MacAddress;
        bool equal = other != null && other.GetAddressValue() == GetAddressValue();
        return equal;
    }

    public override string ToString()
    {
        if (cachedText != null)
        {
            return cachedText;
        }

        StringBuilder builder = new StringBuilder();
        string separator = string.Empty;

        foreach (byte part in addressBytes)
        {
            builder.Append(separator);
            builder.AppendFormat(StringTable.aca(1626817290), part);
            separator = StringTable.aca(1626845480);
        }

        cachedText = builder.ToString().ToUpper();
        return cachedText;
    }

    #endregion Methods 

    #region Others 

    private readonly byte[] addressBytes;
    private long addressValue;

    #endregion Others 
}

/// <summary>Byte-array helpers of MacAddress.</summary>
internal static class ByteArrays
{
    /// <summary>Whether two byte arrays hold the same bytes.</summary>
    public static bool SameBytes(byte[] left, byte[] right)
    {
        return left != null && right != null && left.AsSpan().SequenceEqual(right);
    }
}
