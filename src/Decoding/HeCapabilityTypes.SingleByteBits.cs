/*
 * Wraps one byte as a bit array and exposes indexes 1 to 6 as channel-width and RU flags; indexes
 * 0 and 7 have no accessor, and nothing checks the array length before indexing.
 */
using System.Collections;
using System.Security.Principal;
using System.Windows;

public static partial class HeCapabilityTypes
{
    public sealed class SingleByteBits
    {
        public BitArray SingleBits;

        public byte[] SingleBytes;

        public SingleByteBits (byte s)
        {
            SingleBytes = new byte[1];

            SingleBytes[0] = s;

            SingleBits = WlanHelpers.ToBitArray(SingleBytes);
        }

        public bool Width40In24Ghz() => SingleBits[1];
        public bool Width40And80In5Ghz() => SingleBits[2];
        public bool Width160In5Ghz() => SingleBits[3];
        public bool Width160And80Plus80In5Ghz() => SingleBits[4];
        public bool Ru242In24Ghz() => SingleBits[5];
        public bool Ru242In5Ghz() => SingleBits[6];
    }
}
