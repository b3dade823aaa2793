/*
 * Builds a fixed lookup table of 23 ChannelInfo entries for the spectrum view. Keys are the even
 * numbers 100 to 144. For each key the code sets a primary flag, a frequency, and a Width map from
 * small integer levels to a Dimensions pair. The pairs are made by the local Span helper. There is
 * no shared state, so each call to BuildRows produces an independent table.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
namespace Spectrum.Views
{
    public sealed partial class SpectrumView : UserControl
    {
        /// <summary>
        /// Frequency always equals 5000 + 5 × key, so key 100 gives 5500, key 120 gives 5600 and
        /// key 144 gives 5720. Primary alternates by entry, true on keys 100, 104, 108 … 144 and
        /// false on 102, 106 … 142. A key added or renumbered here should keep both patterns if
        /// other code relies on them.
        /// </summary>
        private Dictionary<int, ChannelInfo> BuildRows()
        {
            // Dictionary.Add throws ArgumentException on a duplicate key, so every key added below
            // must be distinct or the whole build fails.
            Dictionary<int, ChannelInfo> Dictionary = new Dictionary<int, ChannelInfo>();
            // Every entry follows the same order: create, set Primary, set Frequency, assign
            // Width, then Add under its key.
            ChannelInfo channel = new ChannelInfo();
            channel.Primary(true);
            channel.Frequency(5500);
            // Level 1 reads the frequency back through the parameterless Frequency() overload, so
            // Frequency(…) must be called before Width is assigned, or level 1 would hold whatever
            // value ChannelInfo starts with. For key 100, level 1 is Span(5500, 5500). Levels 2
            // and 3 are the shared ranges 5500–5520 and 5500–5560. Levels 4 and 5 both span
            // 5500–5640.
            channel.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel.Frequency(), channel.Frequency()) },
                { 2, Span(5500, 5520) },
                { 3, Span(5500, 5560) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(100, channel);
            ChannelInfo channel2 = new ChannelInfo();
            channel2.Primary(false);
            channel2.Frequency(5510);
            channel2.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel2.Frequency(), channel2.Frequency()) },
                { 2, Span(5500, 5520) },
                { 3, Span(5500, 5560) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            // Key 102 at 5510 shares all four wider ranges with key 100, because levels 2 to 5 are
            // grouped by range and not centred on the channel.
            Dictionary.Add(102, channel2);
            ChannelInfo channel3 = new ChannelInfo();
            channel3.Primary(true);
            channel3.Frequency(5520);
            channel3.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel3.Frequency(), channel3.Frequency()) },
                { 2, Span(5500, 5520) },
                { 3, Span(5500, 5560) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(104, channel3);
            ChannelInfo channel4 = new ChannelInfo();
            channel4.Primary(false);
            channel4.Frequency(5530);
            // Key 106 at 5530 has no level 2 or 3 entry. A lookup of those levels on this entry
            // with the Dictionary indexer throws KeyNotFoundException, so readers need TryGetValue
            // or ContainsKey.
            channel4.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel4.Frequency(), channel4.Frequency()) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(106, channel4);
            ChannelInfo channel5 = new ChannelInfo();
            channel5.Primary(true);
            channel5.Frequency(5540);
            // Key 108 starts the second level-2 group, 5540–5560, shared with keys 110 and 112.
            // Level 3 stays 5500–5560.
            channel5.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel5.Frequency(), channel5.Frequency()) },
                { 2, Span(5540, 5560) },
                { 3, Span(5500, 5560) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(108, channel5);
            ChannelInfo channel6 = new ChannelInfo();
            channel6.Primary(false);
            channel6.Frequency(5550);
            channel6.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel6.Frequency(), channel6.Frequency()) },
                { 2, Span(5540, 5560) },
                { 3, Span(5500, 5560) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(110, channel6);
            ChannelInfo channel7 = new ChannelInfo();
            channel7.Primary(true);
            channel7.Frequency(5560);
            channel7.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel7.Frequency(), channel7.Frequency()) },
                { 2, Span(5540, 5560) },
                { 3, Span(5500, 5560) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(112, channel7);
            ChannelInfo channel8 = new ChannelInfo();
            channel8.Primary(false);
            channel8.Frequency(5570);
            // Key 114 at 5570 skips levels 2 and 3, the same as keys 106 and 122, the other
            // entries at 5530 and 5610.
            channel8.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel8.Frequency(), channel8.Frequency()) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(114, channel8);
            ChannelInfo channel9 = new ChannelInfo();
            channel9.Primary(true);
            channel9.Frequency(5580);
            // Key 116 starts a new level-3 range, 5580–5640, used through key 130. Its level-2
            // group 5580–5600 covers keys 116 to 120.
            channel9.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel9.Frequency(), channel9.Frequency()) },
                { 2, Span(5580, 5600) },
                { 3, Span(5580, 5640) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(116, channel9);
            ChannelInfo channel10 = new ChannelInfo();
            channel10.Primary(false);
            channel10.Frequency(5590);
            channel10.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel10.Frequency(), channel10.Frequency()) },
                { 2, Span(5580, 5600) },
                { 3, Span(5580, 5640) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(118, channel10);
            ChannelInfo channel11 = new ChannelInfo();
            channel11.Primary(true);
            channel11.Frequency(5600);
            channel11.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel11.Frequency(), channel11.Frequency()) },
                { 2, Span(5580, 5600) },
                { 3, Span(5580, 5640) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(120, channel11);
            ChannelInfo channel12 = new ChannelInfo();
            channel12.Primary(false);
            channel12.Frequency(5610);
            channel12.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel12.Frequency(), channel12.Frequency()) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(122, channel12);
            ChannelInfo channel13 = new ChannelInfo();
            channel13.Primary(true);
            channel13.Frequency(5620);
            // Key 124 starts the last level-2 group in the lower block, 5620–5640. Keys 124 to 130
            // all use it.
            channel13.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel13.Frequency(), channel13.Frequency()) },
                { 2, Span(5620, 5640) },
                { 3, Span(5580, 5640) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(124, channel13);
            ChannelInfo channel14 = new ChannelInfo();
            channel14.Primary(false);
            channel14.Frequency(5630);
            channel14.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel14.Frequency(), channel14.Frequency()) },
                { 2, Span(5620, 5640) },
                { 3, Span(5580, 5640) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(126, channel14);
            ChannelInfo channel15 = new ChannelInfo();
            channel15.Primary(true);
            channel15.Frequency(5640);
            channel15.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel15.Frequency(), channel15.Frequency()) },
                { 2, Span(5620, 5640) },
                { 3, Span(5580, 5640) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(128, channel15);
            ChannelInfo channel16 = new ChannelInfo();
            channel16.Primary(false);
            channel16.Frequency(5650);
            // Key 130 at 5650 keeps level 2 as 5620–5640 and level 3 as 5580–5640. It is the last
            // entry that has levels 4 and 5.
            channel16.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel16.Frequency(), channel16.Frequency()) },
                { 2, Span(5620, 5640) },
                { 3, Span(5580, 5640) },
                { 4, Span(5500, 5640) },
                { 5, Span(5500, 5640) }
            };
            Dictionary.Add(130, channel16);
            ChannelInfo channel17 = new ChannelInfo();
            channel17.Primary(true);
            channel17.Frequency(5660);
            // From key 132 on, Width holds only levels 1 to 3, so a lookup of level 4 or 5 on keys
            // 132 to 144 finds nothing. Level 3 for this block is 5660–5720, and level 2 starts
            // the group 5660–5680.
            channel17.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel17.Frequency(), channel17.Frequency()) },
                { 2, Span(5660, 5680) },
                { 3, Span(5660, 5720) }
            };
            Dictionary.Add(132, channel17);
            ChannelInfo channel18 = new ChannelInfo();
            channel18.Primary(false);
            channel18.Frequency(5670);
            channel18.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel18.Frequency(), channel18.Frequency()) },
                { 2, Span(5660, 5680) },
                { 3, Span(5660, 5720) }
            };
            Dictionary.Add(134, channel18);
            ChannelInfo channel19 = new ChannelInfo();
            channel19.Primary(true);
            channel19.Frequency(5680);
            channel19.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel19.Frequency(), channel19.Frequency()) },
                { 2, Span(5660, 5680) },
                { 3, Span(5660, 5720) }
            };
            Dictionary.Add(136, channel19);
            ChannelInfo channel20 = new ChannelInfo();
            channel20.Primary(false);
            channel20.Frequency(5690);
            // Key 138 at 5690 has levels 1 and 3 only. Like 106, 114 and 122, it has no level-2
            // entry.
            channel20.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel20.Frequency(), channel20.Frequency()) },
                { 3, Span(5660, 5720) }
            };
            Dictionary.Add(138, channel20);
            ChannelInfo channel21 = new ChannelInfo();
            channel21.Primary(true);
            channel21.Frequency(5700);
            channel21.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel21.Frequency(), channel21.Frequency()) },
                { 2, Span(5700, 5720) },
                { 3, Span(5660, 5720) }
            };
            Dictionary.Add(140, channel21);
            ChannelInfo channel22 = new ChannelInfo();
            channel22.Primary(false);
            channel22.Frequency(5710);
            channel22.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel22.Frequency(), channel22.Frequency()) },
                { 2, Span(5700, 5720) },
                { 3, Span(5660, 5720) }
            };
            Dictionary.Add(142, channel22);
            ChannelInfo channel23 = new ChannelInfo();
            channel23.Primary(true);
            channel23.Frequency(5720);
            channel23.Width = new Dictionary<int, Dimensions>
            {
                { 1, Span(channel23.Frequency(), channel23.Frequency()) },
                { 2, Span(5700, 5720) },
                { 3, Span(5660, 5720) }
            };
            Dictionary.Add(144, channel23);
            // A new dictionary is built on every call, so the caller owns it and may change it
            // without affecting later calls.
            return Dictionary;

            // Local helper used by every Width entry above. It only packs two ints into a new
            // Dimensions and does no checking or ordering, so a pair given reversed is stored
            // reversed.
            Dimensions Span(int horizontal, int vertical)
            {
                Dimensions dimensions = new Dimensions();
                // The first argument always goes to Horizontal and the second to Vertical. In
                // every call above the first value is the lower frequency, for example Span(5500,
                // 5640) sets Horizontal 5500 and Vertical 5640.
                dimensions.Horizontal(horizontal);
                dimensions.Vertical(vertical);
                return dimensions;
            }
        }
    }
}
