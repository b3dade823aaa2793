/*
 * Decodes a Country element's payload: a two-character ASCII country string, an environment byte
 * looked up in a small table, and a run of three-byte subband triplets after them. It also reports
 * the count of leftover bytes that don't fill a triplet. Values are parsed lazily and cached. The
 * constructor reads Triplets once, so the triplet list is built as soon as the element is wrapped.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

public static class CountryElements
{
    public sealed class Triplet
    {
        /// <summary>
        /// Raw triplet bytes; each getter returns null for a position this array is too short to
        /// hold.
        /// </summary>
        public byte[] Bytes;

        public Triplet(byte[] bytes)
        {
            Bytes = bytes;
        }

        // First channel number, number of channels and maximum transmit power (dBm) of a subband triplet.
        public int? GetFirstChannel() => Bytes.Length > 0 ? Bytes[0] : null;

        public int? GetChannelCount() => Bytes.Length > 1 ? Bytes[1] : null;

        /// <summary>
        /// Cast through sbyte so the power is signed: a raw byte of 0xF6 reads as -10.
        /// </summary>
        public int? GetMaxTransmitPower() => Bytes.Length > 2 ? (sbyte)Bytes[2] : null;
    }

    public class ieee80211_country
    {
        public InformationElements.InformationElement Information_Element;
        private string countryString;
        private string environment;
        private ObservableCollection<Triplet> triplets;
        private int padding = 0;

        public ieee80211_country(InformationElements.InformationElement ie)
        {
            Information_Element = ie;
            // Reads the getter only for its side effect of building and caching the triplet list
            // now.
            _ = Triplets;
        }

        /// <summary>
        /// Maps the third payload byte to a display string; any byte that isn't a key falls back to
        /// a default string in Environment.
        /// </summary>
        public static Dictionary<byte, string> environment_vals = new Dictionary<byte, string>()
        {
            { 32, StringTable.Get(1626847516) },
            { 79, StringTable.Get(1626817423) },
            { 73, StringTable.Get(1626817437) }
        };

        public string CountryString
        {
            get
            {
                if (countryString == null && Information_Element.ItsData.Length >= 2)
                {
                    countryString = Encoding.ASCII.GetString(Information_Element.ItsData, 0, 2);
                }
                return countryString;
            }
        }

        public string Environment
        {
            get
            {
                if (environment == null)
                {
                    if (Information_Element.ItsData.Length >= 3 && environment_vals.ContainsKey(Information_Element.ItsData[2]))
                    {
                        environment = environment_vals[Information_Element.ItsData[2]];
                    }
                    else
                    {
                        // Used both when the payload is shorter than 3 bytes and when the byte
                        // isn't a table key; the fallback is cached just like a match.
                        environment = StringTable.Get(1626841655);
                    }
                }
                return environment;
            }
        }

        public ObservableCollection<Triplet> Triplets
        {
            get
            {
                if (triplets == null && Information_Element.ItsData.Length >= 3)
                {
                    // Triplets start at offset 3, and integer division drops a partial one. With
                    // 11 bytes, (11-3)/3 = 2 triplets sit at offsets 3 and 6, leaving 2 bytes
                    // over.
                    int tripletCount = (Information_Element.ItsData.Length - 3) / 3;
                    // With fewer than 6 bytes no list is created and the property stays null, so
                    // callers must handle null rather than an empty collection.
                    if (tripletCount >= 1)
                    {
                        triplets = new ObservableCollection<Triplet>();
                        for (int offset = 0; offset < tripletCount * 3; offset += 3)
                        {
                            triplets.Add(new Triplet(WlanHelpers.SliceBytes(Information_Element.ItsData, 3 + offset, 3)));
                        }
                    }
                }
                return triplets;
            }
        }

        public int Padding
        {
            get
            {
                // Zero doubles as the not-yet-computed marker, so a zero result is recomputed on
                // each read; 11 bytes give (11-3)%3 = 2.
                if (padding == 0 && Information_Element.ItsData.Length >= 3)
                {
                    padding = (Information_Element.ItsData.Length - 3) % 3;
                }
                return padding;
            }
        }
    }
}
