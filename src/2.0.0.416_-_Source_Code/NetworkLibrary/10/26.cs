using System.Collections;
using System.Security.Principal;
using System.Windows;

public static partial class HeCapabilityTypes
{
    public sealed class MacCapabilityBits
    {
        public BitArray MacBits;

        public byte[] MacBytes;

        public MacCapabilityBits (byte[] s)
        {
            MacBytes = s;

            MacBits = WlanHelpers.ToBitArray(MacBytes);
        }
    }

    public sealed partial class PhyCapabilityBits
    {
        public BitArray PhyBits;

        public byte[] PhyBytes;

        private SingleByteBits singleByte;

        private byte[] extraBytes;

        public PhyCapabilityBits (byte[] s)
        {
            PhyBytes = s;

            PhyBits = WlanHelpers.ToBitArray(PhyBytes);
        }
    }
}
