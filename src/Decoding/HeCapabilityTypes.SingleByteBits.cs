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

        public bool iqz() => SingleBits[1];
        public bool ira() => SingleBits[2];
        public bool irb() => SingleBits[3];
        public bool irc() => SingleBits[4];
        public bool ird() => SingleBits[5];
        public bool ire() => SingleBits[6];

        public bool Option1() => iqz();
        public bool Option2() => ira();
        public bool Option3() => irb();
        public bool Option4() => irc();
        public bool Option5() => ird();
        public bool Option6() => ire();

        // Presence of the 160 MHz and the 80+80 MHz HE-MCS maps: channel width set bits B2 and B3.
        public bool Channel_Width_Set_Information_For_2_4_GHz_HE_PPDUs() => irb();

        public bool Channel_Width_Set_Information_For_5_GHz_and_6_GHz_HE_PPDUs() => irc();
    }
}
