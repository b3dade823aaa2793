using System.Collections;
using System.Collections.Generic;
using System.Security.Principal;
using System.Windows;

public static partial class HeCapabilityTypes
{
    public sealed class PpeThresholdBits
    {
        public BitArray ThresholdBits;

        public byte[] ThresholdBytes;

        private BitArray ppe_thresholds;

        private List<PpeEntryList> PPEThresholds;

        public PpeThresholdBits (byte[] s)
        {
            ThresholdBytes = s;

            ThresholdBits = WlanHelpers.ToBitArray(ThresholdBytes);
        }
    }

    public sealed class PpeEntryList
    {
        private List<PpeEntry> entries;

        public int Limit = 0;

        public PpeEntryList (int limit)
        {
            Limit = limit;
        }
    }

    public sealed class PpeEntry
    {
        public BitArray EntryBits;

        public byte[] EntryBytes;

        public int Slot = 0;

        public PpeEntry (byte s, int slot)
        {
            EntryBytes = new byte[1];

            EntryBytes[0] = s;

            EntryBits = WlanHelpers.ToBitArray(EntryBytes);

            Slot = slot;
        }
    }
}
