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
    }
}
