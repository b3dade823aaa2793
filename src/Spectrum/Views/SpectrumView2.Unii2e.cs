/*
 * Builds a fixed lookup table for the SpectrumView2 user control that maps the even integer keys
 * 100 to 144 to ChannelInfo objects. Each entry gets a primary flag, a frequency derived from its
 * key, and a Width dictionary whose small integer keys lead to Dimensions pairs. Every pair is
 * built by CreateDimensions. Each call to BuildRows2 creates a new dictionary and new objects, so
 * a caller can change the result without affecting later calls.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Spectrum.Views;

public sealed partial class SpectrumView2 : UserControl, IComponentConnector, IStyleConnector {
    /// <summary>
    /// Fills a fresh Dimensions by passing the first value to Horizontal and then the second to
    /// Vertical. Every pair in BuildRows2 comes from here, so a change to how pairs are filled only
    /// has to be made in this method.
    /// </summary>
    private static Dimensions CreateDimensions(int horizontal, int vertical) {
        var dimensions = new Dimensions();
        dimensions.Horizontal(horizontal);
        dimensions.Vertical(vertical);
        return dimensions;
    }

    /// <summary>
    /// The frequency of each entry is 5000 + 5 × key; for example, key 118 gives 5000 + 590 = 5590.
    /// Dictionary.Add throws ArgumentException on a repeated key, so any new entry needs a key that
    /// is not already used.
    /// </summary>
    private Dictionary<int, ChannelInfo> BuildRows2() {
        var dictionary = new Dictionary<int, ChannelInfo>();
        var channel100 = new ChannelInfo();
        // Primary is true for exactly the keys that are multiples of four (100, 104 and so on up
        // to 144) and false for the keys between them, such as 102 and 106.
        channel100.SetIsPrimary(true);
        channel100.SetFrequency(5500);
        // The shared variable channel must point at the new instance before its Width is built,
        // because the key 1 entry below reads channel.GetFrequency(). If a block skipped this
        // reassignment, its initializer would read the previous entry's frequency and overwrite
        // that entry's Width.
        var channel = channel100;
        // Width key 1 always holds the entry's own frequency in both positions, here 5500 and
        // 5500, so SetFrequency has to run first. Keys 2 to 5 hold ranges shared with neighbouring
        // entries: key 2 spans 20 (5500 to 5520), key 3 spans 60 (5500 to 5560), and keys 4 and 5
        // carry the same pair spanning 140 (5500 to 5640).
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5500, 5520) },
            { 3, CreateDimensions(5500, 5560) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        // The dictionary key 100 and the frequency 5500 are written separately, so the 5000 + 5 ×
        // key relation only holds if both are edited together.
        dictionary.Add(100, channel);
        var channel102 = new ChannelInfo();
        channel102.SetIsPrimary(false);
        channel102.SetFrequency(5510);
        channel = channel102;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5500, 5520) },
            { 3, CreateDimensions(5500, 5560) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(102, channel);
        var channel104 = new ChannelInfo();
        channel104.SetIsPrimary(true);
        channel104.SetFrequency(5520);
        channel = channel104;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5500, 5520) },
            { 3, CreateDimensions(5500, 5560) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(104, channel);
        var channel106 = new ChannelInfo();
        channel106.SetIsPrimary(false);
        channel106.SetFrequency(5530);
        channel = channel106;
        // Entry 106 has no Width keys 2 or 3, only 1, 4 and 5, and the same gap appears at 114 and
        // 122. The Dictionary indexer throws KeyNotFoundException for an absent key, so code that
        // reads these widths has to allow for missing keys, for example by using TryGetValue.
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(106, channel);
        var channel108 = new ChannelInfo();
        channel108.SetIsPrimary(true);
        channel108.SetFrequency(5540);
        channel = channel108;
        // From 108 onward, the key 2 range moves to 5540 to 5560 and is shared by 108, 110 and
        // 112, while keys 3 to 5 stay as they were for 100.
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5540, 5560) },
            { 3, CreateDimensions(5500, 5560) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(108, channel);
        var channel110 = new ChannelInfo();
        channel110.SetIsPrimary(false);
        channel110.SetFrequency(5550);
        channel = channel110;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5540, 5560) },
            { 3, CreateDimensions(5500, 5560) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(110, channel);
        var channel112 = new ChannelInfo();
        channel112.SetIsPrimary(true);
        channel112.SetFrequency(5560);
        channel = channel112;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5540, 5560) },
            { 3, CreateDimensions(5500, 5560) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(112, channel);
        var channel114 = new ChannelInfo();
        channel114.SetIsPrimary(false);
        channel114.SetFrequency(5570);
        channel = channel114;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(114, channel);
        var channel116 = new ChannelInfo();
        channel116.SetIsPrimary(true);
        channel116.SetFrequency(5580);
        channel = channel116;
        // At 116, the key 2 and key 3 ranges both restart. Key 2 becomes 5580 to 5600 for 116
        // through 120, and key 3 becomes 5580 to 5640, which runs through 130 except at 122.
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5580, 5600) },
            { 3, CreateDimensions(5580, 5640) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(116, channel);
        var channel118 = new ChannelInfo();
        channel118.SetIsPrimary(false);
        channel118.SetFrequency(5590);
        channel = channel118;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5580, 5600) },
            { 3, CreateDimensions(5580, 5640) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(118, channel);
        var channel120 = new ChannelInfo();
        channel120.SetIsPrimary(true);
        channel120.SetFrequency(5600);
        channel = channel120;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5580, 5600) },
            { 3, CreateDimensions(5580, 5640) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(120, channel);
        var channel122 = new ChannelInfo();
        channel122.SetIsPrimary(false);
        channel122.SetFrequency(5610);
        channel = channel122;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(122, channel);
        var channel124 = new ChannelInfo();
        channel124.SetIsPrimary(true);
        channel124.SetFrequency(5620);
        channel = channel124;
        // This key 2 range, 5620 to 5640, is reused unchanged by 126, 128 and 130, so it is the
        // only key 2 group with four members.
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5620, 5640) },
            { 3, CreateDimensions(5580, 5640) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(124, channel);
        var channel126 = new ChannelInfo();
        channel126.SetIsPrimary(false);
        channel126.SetFrequency(5630);
        channel = channel126;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5620, 5640) },
            { 3, CreateDimensions(5580, 5640) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(126, channel);
        var channel128 = new ChannelInfo();
        channel128.SetIsPrimary(true);
        channel128.SetFrequency(5640);
        channel = channel128;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5620, 5640) },
            { 3, CreateDimensions(5580, 5640) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(128, channel);
        var channel130 = new ChannelInfo();
        channel130.SetIsPrimary(false);
        channel130.SetFrequency(5650);
        channel = channel130;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5620, 5640) },
            { 3, CreateDimensions(5580, 5640) },
            { 4, CreateDimensions(5500, 5640) },
            { 5, CreateDimensions(5500, 5640) }
        };
        dictionary.Add(130, channel);
        var channel132 = new ChannelInfo();
        channel132.SetIsPrimary(true);
        channel132.SetFrequency(5660);
        channel = channel132;
        // From 132 onward, Width has no keys 4 or 5, and key 3 becomes 5660 to 5720 for every
        // remaining entry. Key 2 starts at 5660 to 5680 for 132 through 136.
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5660, 5680) },
            { 3, CreateDimensions(5660, 5720) }
        };
        dictionary.Add(132, channel);
        var channel134 = new ChannelInfo();
        channel134.SetIsPrimary(false);
        channel134.SetFrequency(5670);
        channel = channel134;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5660, 5680) },
            { 3, CreateDimensions(5660, 5720) }
        };
        dictionary.Add(134, channel);
        var channel136 = new ChannelInfo();
        channel136.SetIsPrimary(true);
        channel136.SetFrequency(5680);
        channel = channel136;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5660, 5680) },
            { 3, CreateDimensions(5660, 5720) }
        };
        dictionary.Add(136, channel);
        var channel138 = new ChannelInfo();
        channel138.SetIsPrimary(false);
        channel138.SetFrequency(5690);
        channel = channel138;
        // Entry 138 is the only one that has key 3 but no key 2, so its Width holds just two
        // pairs.
        channel.Width = new Dictionary<int, Dimensions>
        {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 3, CreateDimensions(5660, 5720) }
        };
        dictionary.Add(138, channel);
        var channel140 = new ChannelInfo();
        channel140.SetIsPrimary(true);
        channel140.SetFrequency(5700);
        channel = channel140;
        // The last key 2 group, 5700 to 5720, covers 140, 142 and 144.
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5700, 5720) },
            { 3, CreateDimensions(5660, 5720) }
        };
        dictionary.Add(140, channel);
        var channel142 = new ChannelInfo();
        channel142.SetIsPrimary(false);
        channel142.SetFrequency(5710);
        channel = channel142;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5700, 5720) },
            { 3, CreateDimensions(5660, 5720) }
        };
        dictionary.Add(142, channel);
        var channel144 = new ChannelInfo();
        channel144.SetIsPrimary(true);
        channel144.SetFrequency(5720);
        channel = channel144;
        channel.Width = new Dictionary<int, Dimensions> {
            { 1, CreateDimensions(channel.GetFrequency(), channel.GetFrequency()) },
            { 2, CreateDimensions(5700, 5720) },
            { 3, CreateDimensions(5660, 5720) }
        };
        dictionary.Add(144, channel);
        // The finished table holds 23 entries, one for each even key from 100 to 144. It is
        // returned directly and is not stored in a field.
        var result = dictionary;
        return result;
    }
}
