/*
 * Decodes the PPE thresholds block. A 7-bit header gives the stream count and an RU bitmask, and
 * it is followed by 6-bit entries that PerStreamThresholds groups per stream and wraps as PpeEntry
 * objects.
 */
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

        /// <summary>
        /// Result cache for PerStreamThresholds; null until its first call.
        /// </summary>
        private List<PpeEntryList> PPEThresholds;

        public PpeThresholdBits (byte[] s)
        {
            ThresholdBytes = s;

            ThresholdBits = WlanHelpers.ToBitArray(ThresholdBytes);
        }

        /// <summary>NSTS (number of spatial streams - 1), bits 0-2.</summary>
        public int Nsts() => WlanHelpers.BitsToFirstByte(ThresholdBits, 0, 3);

        /// <summary>
        /// One list per spatial stream with one PPET16/PPET8 pair (6 bits) per RU size set in the RU index
        /// bitmask (bits 3-6), after the 7-bit header.
        /// </summary>
        public List<PpeEntryList> PerStreamThresholds()
        {
            if (PPEThresholds == null)
            {
                PPEThresholds = new List<PpeEntryList>();
                int offset = 7;
                // Inclusive bound: Nsts 0 gives one list and Nsts 7 gives eight. Nsts() is
                // recomputed on each pass but always yields the same value.
                for (int nss = 0; nss <= Nsts(); nss++)
                {
                    PpeEntryList list = new PpeEntryList(nss);
                    for (int ru = 0; ru < 4; ru++)
                    {
                        // An entry is taken for each RU whose mask bit is set, in RU order, only
                        // if all six bits fit. Example: Nsts 1 with mask bits 3 and 5 set reads
                        // entries at 7, 13, 19 and 25 and needs 31 bits. If fewer remain, the
                        // missing entries are dropped silently and later lists come out shorter.
                        if (ThresholdBits[3 + ru] && offset + 6 <= ThresholdBits.Length)
                        {
                            list.Entries().Add(new PpeEntry(WlanHelpers.BitsToFirstByte(ThresholdBits, offset, 6), ru));
                            offset += 6;
                        }
                    }
                    PPEThresholds.Add(list);
                }
            }
            return PPEThresholds;
        }
    }

    public sealed class PpeEntryList
    {
        private List<PpeEntry> entries;

        /// <summary>
        /// Set to the stream index nss by PerStreamThresholds.
        /// </summary>
        public int Limit = 0;

        public PpeEntryList (int limit)
        {
            Limit = limit;
        }

        public List<PpeEntry> Entries() => entries ?? (entries = new List<PpeEntry>());
    }

    public sealed class PpeEntry
    {
        public BitArray EntryBits;

        public byte[] EntryBytes;

        /// <summary>
        /// RU index 0 to 3 from the bitmask loop.
        /// </summary>
        public int Slot = 0;

        public PpeEntry (byte s, int slot)
        {
            EntryBytes = new byte[1];

            EntryBytes[0] = s;

            EntryBits = WlanHelpers.ToBitArray(EntryBytes);

            Slot = slot;
        }

        /// <summary>PPET16, bits 0-2.</summary>
        public int Ppet16() => WlanHelpers.BitsToFirstByte(EntryBits, 0, 3);

        /// <summary>PPET8, bits 3-5.</summary>
        public int Ppet8() => WlanHelpers.BitsToFirstByte(EntryBits, 3, 3);
    }
}
