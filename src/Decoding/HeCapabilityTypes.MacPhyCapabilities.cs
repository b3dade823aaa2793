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

        public bool iri() => MacBits[0];
        public bool irj() => MacBits[1];
        public bool irk() => MacBits[2];
        public int jpl() => WlanHelpers.BitsToFirstByte(MacBits, 3, 2);
        public int jpm() => WlanHelpers.BitsToFirstByte(MacBits, 5, 3);
        public int jpn() => WlanHelpers.BitsToFirstByte(MacBits, 8, 2);
        public int irl() => WlanHelpers.BitsToFirstByte(MacBits, 10, 2);
        public int irm() => WlanHelpers.BitsToFirstByte(MacBits, 12, 3);
        public int irn() => WlanHelpers.BitsToFirstByte(MacBits, 15, 2);
        public bool jpo() => MacBits[17];
        public bool jpp() => MacBits[18];
        public bool jpq() => MacBits[19];
        public bool iro() => MacBits[20];
        public bool irp() => MacBits[21];
        public bool irq() => MacBits[22];
        public bool irr() => MacBits[23];
        public bool irt() => MacBits[25];
        public bool iru() => MacBits[26];
        public int jpr() => WlanHelpers.BitsToFirstByte(MacBits, 27, 2);
        public bool irv() => MacBits[29];
        public bool irw() => MacBits[30];
        public bool irx() => MacBits[31];
        public bool iry() => MacBits[32];
        public bool irz() => MacBits[33];
        public bool isa() => MacBits[34];
        public bool isb() => MacBits[35];
        public bool isc() => MacBits[36];
        public bool isd() => MacBits[37];
        public bool ise() => MacBits[38];
        public int jps() => WlanHelpers.BitsToFirstByte(MacBits, 39, 3);
        public bool isf() => MacBits[42];
        public bool isg() => MacBits[43];
        public bool ish() => MacBits[44];
        public bool isi() => MacBits[45];
        public bool isj() => MacBits[46];
        public bool isk() => MacBits[47];

        public bool Flag01() => iri();
        public bool Flag02() => irj();
        public bool Flag03() => irk();
        public bool Flag04() => jpo();
        public bool Flag05() => jpp();
        public bool Flag06() => jpq();
        public bool Flag07() => iro();
        public bool Flag08() => irp();
        public bool Flag09() => irq();
        public bool Flag10() => irr();
        public bool Flag11() => irt();
        public bool Flag12() => iru();
        public bool Flag13() => irv();
        public bool Flag14() => irw();
        public bool Flag15() => irx();
        public bool Flag16() => iry();
        public bool Flag17() => irz();
        public bool Flag18() => isa();
        public bool Flag19() => isb();
        public bool Flag20() => isc();
        public bool Flag21() => isd();
        public bool Flag22() => ise();
        public bool Flag23() => isf();
        public bool Flag24() => isg();
        public bool Flag25() => ish();
        public bool Flag26() => isi();
        public bool Flag27() => isj();
        public bool Flag28() => isk();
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

        public SingleByteBits jov() => singleByte ?? (singleByte = new SingleByteBits(PhyBytes[0]));

        public SingleByteBits information() => jov();

        public SingleByteBits FlagGroup() => jov();

        public byte[] jox() => extraBytes ?? (extraBytes = WlanHelpers.BitsToBytes(PhyBits, 80, 8));

        public int jow() => WlanHelpers.BitsToFirstByte(PhyBits, 8, 4);
        public int ipj() => WlanHelpers.BitsToFirstByte(PhyBits, 12, 1);
        public bool joy() => PhyBits[13];
        public bool ipk() => PhyBits[14];
        public int joz() => WlanHelpers.BitsToFirstByte(PhyBits, 15, 2);
        public bool ipl() => PhyBits[17];
        public bool ipm() => PhyBits[18];
        public bool ipn() => PhyBits[19];
        public bool ipo() => PhyBits[20];
        public bool ipp() => PhyBits[21];
        public bool ipq() => PhyBits[22];
        public bool ipr() => PhyBits[23];
        public int jpa() => WlanHelpers.BitsToFirstByte(PhyBits, 24, 2);
        public int jpb() => WlanHelpers.BitsToFirstByte(PhyBits, 26, 1);
        public int jpc() => WlanHelpers.BitsToFirstByte(PhyBits, 27, 2);
        public int jpd() => WlanHelpers.BitsToFirstByte(PhyBits, 29, 1);
        public bool ips() => PhyBits[30];
        public bool ipt() => PhyBits[31];
        public bool ipu() => PhyBits[32];
        public bool ipv() => PhyBits[33];
        public int jpe() => WlanHelpers.BitsToFirstByte(PhyBits, 34, 3);
        public int jpf() => WlanHelpers.BitsToFirstByte(PhyBits, 37, 3);
        public int jpg() => WlanHelpers.BitsToFirstByte(PhyBits, 40, 3);
        public int jph() => WlanHelpers.BitsToFirstByte(PhyBits, 43, 3);
        public bool ipw() => PhyBits[46];
        public bool ipx() => PhyBits[47];
        public bool ipy() => PhyBits[48];
        public bool ipz() => PhyBits[49];
        public bool iqa() => PhyBits[50];
        public bool iqb() => PhyBits[51];
        public bool iqc() => PhyBits[52];
        public bool iqd() => PhyBits[53];
        public bool iqe() => PhyBits[54];
        public bool iqf() => PhyBits[55];
        public bool iqg() => PhyBits[56];
        public bool iqh() => PhyBits[57];
        public bool iqi() => PhyBits[58];
        public int jpi() => WlanHelpers.BitsToFirstByte(PhyBits, 59, 3);
        public bool iqj() => PhyBits[62];
        public bool iqk() => PhyBits[63];
        public bool iql() => PhyBits[64];
        public bool iqm() => PhyBits[65];
        public bool iqn() => PhyBits[66];
        public bool iqo() => PhyBits[67];
        public bool iqp() => PhyBits[68];
        public bool iqq() => PhyBits[69];
        public int jpj() => WlanHelpers.BitsToFirstByte(PhyBits, 70, 2);
        public bool iqr() => PhyBits[72];
        public bool iqs() => PhyBits[73];
        public bool iqt() => PhyBits[74];
        public bool iqu() => PhyBits[75];
        public bool iqv() => PhyBits[76];
        public bool iqw() => PhyBits[77];
        public int jpk() => WlanHelpers.BitsToFirstByte(PhyBits, 78, 2);

        public int Value01() => jow();
        public int Code01() => ipj();
        public bool Flag01() => joy();
        public bool Flag02() => ipk();
        public int Code02() => joz();
        public bool Flag03() => ipl();
        public bool Flag04() => ipm();
        public bool Flag05() => ipn();
        public bool Flag06() => ipo();
        public bool Flag07() => ipp();
        public bool Flag08() => ipq();
        public bool Flag09() => ipr();
        public int Code03() => jpa();
        public int Code04() => jpb();
        public int Code05() => jpc();
        public int Code06() => jpd();
        public bool Flag10() => ips();
        public bool Flag11() => ipt();
        public bool Flag12() => ipu();
        public bool Flag13() => ipv();
        public int Value02() => jpe();
        public int Value03() => jpf();
        public int Value04() => jpg();
        public int Value05() => jph();
        public bool Flag14() => ipw();
        public bool Flag15() => ipx();
        public bool Flag16() => ipy();
        public bool Flag17() => ipz();
        public bool Flag18() => iqa();
        public bool Flag19() => iqb();
        public bool Flag20() => iqc();
        public bool Flag21() => iqd();
        public bool Flag22() => iqe();
        public bool Flag23() => iqf();
        public bool Flag24() => iqg();
        public bool Flag25() => iqh();
        public bool Flag26() => iqi();
        public int Value06() => jpi();
        public bool Flag27() => iqj();
        public bool Flag28() => iqk();
        public bool Flag29() => iql();
        public bool Flag30() => iqm();
        public bool Flag31() => iqn();
        public bool Flag32() => iqo();
        public bool Flag33() => iqp();
        public bool Flag34() => iqq();
        public int Code07() => jpj();
        public bool Flag35() => iqr();
        public bool Flag36() => iqs();
        public bool Flag37() => iqt();
        public bool Flag38() => iqu();
        public bool Flag39() => iqv();
        public bool Flag40() => iqw();
        public int Code08() => jpk();
    }
}
