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

        public bool Option1() => Width40In24Ghz();
        public bool Option2() => Width40And80In5Ghz();
        public bool Option3() => Width160In5Ghz();
        public bool Option4() => Width160And80Plus80In5Ghz();
        public bool Option5() => Ru242In24Ghz();
        public bool Option6() => Ru242In5Ghz();

        // Presence of the 160 MHz and the 80+80 MHz HE-MCS maps: channel width set bits B2 and B3.
        public bool Channel_Width_Set_Information_For_2_4_GHz_HE_PPDUs() => Width160In5Ghz();

        public bool Channel_Width_Set_Information_For_5_GHz_and_6_GHz_HE_PPDUs() => Width160And80Plus80In5Ghz();
    }
}
