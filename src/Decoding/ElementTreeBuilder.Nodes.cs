/*
 * Turns decoded Wi-Fi capability bits and information elements into TreeNodeViewModel rows for a
 * tree view, with each value formatted as text. BuildTopLevelItems and BuildSection split bit
 * arrays into labelled groups, pass each bit through WlanHelpers.FormatYesNo, and attach a detail
 * string to each group. CreateElement and CreateErrorElement wrap an information element in a node
 * whose children come from BuildChildren, which uses the small item factories further down. Most
 * methods run their work in a try block, log any exception through WinFiApp.LogException under
 * LogSource, and return a fallback (null, an empty string, a blank node or a partly filled
 * collection) instead of throwing. Labels, format patterns and the list separator all come from
 * StringTable.aca.
 */
using System;
using System.Collections;
using System.Windows;
using WinFi.Shared;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using Spectrum.Views;

public static partial class ElementTreeBuilder
{
    #region Parsers

    #region Capability Bits

    /// <summary>
    /// Builds the rate capability tree: one root node holding the receive MCS bitmask groups,
    /// followed by five sibling root-level bitmask rows taken from capability.Bits. Within each
    /// group the format arguments run from the highest bit index down to the lowest, so the
    /// left-most yes/no in the text is the highest bit. The second argument to DescribeBits is
    /// always the group's lowest bit index.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildTopLevelItems(WifiRates.StreamCapability capability, string details)
    {
        // Created outside the try so that a caller always gets a collection, even when building
        // fails partway.
        ObservableCollection<TreeNodeViewModel> roots = new ObservableCollection<TreeNodeViewModel>();

        try
        {
            // The root carries the caller's details text; the bitmask groups below it get their
            // own detail strings from DescribeBits.
            TreeNodeViewModel root = new TreeNodeViewModel() { ID = RootId2, Name = McsSetName, Details = details };
            // RxMcsBitmask groups, in order: 0–7, 8–15, 16–23, 24–31, the single bit 32, 33–38,
            // 39–52 and 53–76. The groups are contiguous, so indexes 0 through 76 are each shown
            // exactly once. RxMcsBitmask() is called again for every argument rather than stored
            // in a local.
            root.Children = new ObservableCollection<TreeNodeViewModel>()
                {
                    CreateBitmaskItem(0, string.Format(StringTable.aca(1626752071), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[7]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[6]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[5]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[4]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[3]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[2]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[1]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[0])), DescribeBits(capability, 0)),
                    CreateBitmaskItem(0, string.Format(StringTable.aca(1626752133), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[15]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[14]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[13]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[12]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[11]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[10]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[9]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[8])), DescribeBits(capability, 8)),
                    CreateBitmaskItem(0, string.Format(StringTable.aca(1626752195), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[23]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[22]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[21]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[20]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[19]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[18]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[17]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[16])), DescribeBits(capability, 16)),
                    CreateBitmaskItem(0, string.Format(StringTable.aca(1626753793), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[31]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[30]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[29]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[28]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[27]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[26]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[25]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[24])), DescribeBits(capability, 24)),
                    CreateBitmaskItem(0, string.Format(StringTable.aca(1626756481), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[32])), DescribeBits(capability, 32)),
                    CreateBitmaskItem(0, string.Format(StringTable.aca(1626743018), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[38]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[37]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[36]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[35]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[34]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[33])), DescribeBits(capability, 33)),
                    CreateBitmaskItem(0, string.Format(StringTable.aca(1626742996), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[52]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[51]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[50]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[49]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[48]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[47]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[46]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[45]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[44]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[43]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[42]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[41]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[40]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[39])), DescribeBits(capability, 39)),
                    CreateBitmaskItem(0, string.Format(StringTable.aca(1626744674), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[76]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[75]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[74]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[73]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[72]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[71]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[70]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[69]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[68]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[67]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[66]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[65]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[64]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[63]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[62]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[61]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[60]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[59]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[58]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[57]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[56]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[55]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[54]), WlanHelpers.FormatYesNo(capability.RxMcsBitmask()[53])), DescribeBits(capability, 53))
                };
            // Capability rows have no element number or length, so both columns are hidden; the
            // sibling rows below set the same flags in their initializers.
            root.IENumberVisibility = false;
            root.LengthVisibility = false;
            // The root is added before the sibling rows, so it is always the first item when
            // building succeeds.
            roots.Add(root);
            // These rows read capability.Bits directly, not RxMcsBitmask(). This row covers bits
            // 79–88, again highest first.
            roots.Add(new TreeNodeViewModel { ID = 0, Name = string.Format(StringTable.aca(1626744734), WlanHelpers.FormatYesNo(capability.Bits[88]), WlanHelpers.FormatYesNo(capability.Bits[87]), WlanHelpers.FormatYesNo(capability.Bits[86]), WlanHelpers.FormatYesNo(capability.Bits[85]), WlanHelpers.FormatYesNo(capability.Bits[84]), WlanHelpers.FormatYesNo(capability.Bits[83]), WlanHelpers.FormatYesNo(capability.Bits[82]), WlanHelpers.FormatYesNo(capability.Bits[81]), WlanHelpers.FormatYesNo(capability.Bits[80]), WlanHelpers.FormatYesNo(capability.Bits[79])), Details = DescribeBits(capability, 79), IENumberVisibility = false, LengthVisibility = false, IsBitmask = true });
            // Single-bit row for bit 95. Bits 77, 78 and 89–94 are not shown by any row here.
            roots.Add(new TreeNodeViewModel { ID = 0, Name = string.Format(StringTable.aca(1626755573), WlanHelpers.FormatYesNo(capability.Bits[95])), Details = DescribeBits(capability, 95), IENumberVisibility = false, LengthVisibility = false, IsBitmask = true });
            roots.Add(new TreeNodeViewModel { ID = 0, Name = string.Format(StringTable.aca(1626755537), WlanHelpers.FormatYesNo(capability.Bits[96])), Details = DescribeBits(capability, 96), IENumberVisibility = false, LengthVisibility = false, IsBitmask = true });
            // Two-bit row: bit 98 is formatted first and bit 97 second, and DescribeBits gets the
            // lower index, 97.
            roots.Add(new TreeNodeViewModel { ID = 0, Name = string.Format(StringTable.aca(1626744780), WlanHelpers.FormatYesNo(capability.Bits[98]), WlanHelpers.FormatYesNo(capability.Bits[97])), Details = DescribeBits(capability, 97), IENumberVisibility = false, LengthVisibility = false, IsBitmask = true });
            roots.Add(new TreeNodeViewModel { ID = 0, Name = string.Format(StringTable.aca(1626755173), WlanHelpers.FormatYesNo(capability.Bits[99])), Details = DescribeBits(capability, 99), IENumberVisibility = false, LengthVisibility = false, IsBitmask = true });
        }
        catch (Exception ex)
        {
            // When an exception occurs, the rows added so far stay in place. If the root itself
            // failed, the result is empty; if a later row failed, the root and the rows before it
            // are kept.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        // The collection is never null.
        return roots;
    }

    /// <summary>
    /// Formats the two-bit field that starts at offset in frame.Bits as a detail line. The line
    /// holds a label built from prefix plus a per-offset suffix, a text looked up in ByteTable817
    /// by the field's value, and the value in hex. Only the even offsets 0 to 14 are handled; any
    /// other offset, odd or out of range, falls through to string.Empty.
    /// </summary>
    public static string FormatBitPair(VhtMcsMap.RawFrame frame, int offset, string prefix)
    {
        try
        {
            //MASK
            #region MASK

            if (offset == 0)
            {
                // Copies the two bits into positions 0 and 1 of an otherwise clear 8-bit array.
                // The field's value is therefore 0 to 3, with the bit at offset as the low bit.
                BitArray bits = new BitArray(8)
                {
                    [0] = frame.Bits[offset],
                    [1] = frame.Bits[offset + 1]
                };

                // BitArray.CopyTo packs bit 0 into the lowest bit of byte 0. For example, Bits[4]
                // = true and Bits[5] = false gives result[0] = 1, and both set gives 3.
                byte[] result = new byte[1];
                bits.CopyTo(result, 0);
                // The packed value indexes ByteTable817, so only its entries 0 to 3 are reached
                // from here. The same value is also shown as hex through WlanHelpers.ToHexString.
                return string.Format(StringTable.aca(1626751876), string.Format(FormatPattern, prefix, StringTable.aca(1626849227)), ByteTable817[result[0]], WlanHelpers.ToHexString(result));
            }
            else if (offset == 2)
            {
                // Every branch below repeats the same packing and lookup; they differ only in the
                // StringTable label combined with prefix through FormatPattern.
                BitArray bits = new BitArray(8)
                {
                    [0] = frame.Bits[offset],
                    [1] = frame.Bits[offset + 1]
                };

                byte[] result = new byte[1];
                bits.CopyTo(result, 0);
                return string.Format(StringTable.aca(1626751876), string.Format(FormatPattern, prefix, StringTable.aca(1626813758)), ByteTable817[result[0]], WlanHelpers.ToHexString(result));
            }
            else if (offset == 4)
            {
                BitArray bits = new BitArray(8)
                {
                    [0] = frame.Bits[offset],
                    [1] = frame.Bits[offset + 1]
                };

                byte[] result = new byte[1];
                bits.CopyTo(result, 0);
                return string.Format(StringTable.aca(1626751876), string.Format(FormatPattern, prefix, StringTable.aca(1626815848)), ByteTable817[result[0]], WlanHelpers.ToHexString(result));
            }
            else if (offset == 6)
            {
                BitArray bits = new BitArray(8)
                {
                    [0] = frame.Bits[offset],
                    [1] = frame.Bits[offset + 1]
                };

                byte[] result = new byte[1];
                bits.CopyTo(result, 0);
                return string.Format(StringTable.aca(1626751876), string.Format(FormatPattern, prefix, StringTable.aca(1626815840)), ByteTable817[result[0]], WlanHelpers.ToHexString(result));
            }
            else if (offset == 8)
            {
                BitArray bits = new BitArray(8)
                {
                    [0] = frame.Bits[offset],
                    [1] = frame.Bits[offset + 1]
                };

                byte[] result = new byte[1];
                bits.CopyTo(result, 0);
                return string.Format(StringTable.aca(1626751876), string.Format(FormatPattern, prefix, StringTable.aca(1626769760)), ByteTable817[result[0]], WlanHelpers.ToHexString(result));
            }
            else if (offset == 10)
            {
                BitArray bits = new BitArray(8)
                {
                    [0] = frame.Bits[offset],
                    [1] = frame.Bits[offset + 1]
                };

                byte[] result = new byte[1];
                bits.CopyTo(result, 0);
                return string.Format(StringTable.aca(1626751876), string.Format(FormatPattern, prefix, StringTable.aca(1626769784)), ByteTable817[result[0]], WlanHelpers.ToHexString(result));
            }
            else if (offset == 12)
            {
                BitArray bits = new BitArray(8)
                {
                    [0] = frame.Bits[offset],
                    [1] = frame.Bits[offset + 1]
                };

                byte[] result = new byte[1];
                bits.CopyTo(result, 0);
                return string.Format(StringTable.aca(1626751876), string.Format(FormatPattern, prefix, StringTable.aca(1626769776)), ByteTable817[result[0]], WlanHelpers.ToHexString(result));
            }
            else if (offset == 14)
            {
                BitArray bits = new BitArray(8)
                {
                    [0] = frame.Bits[offset],
                    [1] = frame.Bits[offset + 1]
                };

                byte[] result = new byte[1];
                bits.CopyTo(result, 0);
                return string.Format(StringTable.aca(1626751876), string.Format(FormatPattern, prefix, StringTable.aca(1626769736)), ByteTable817[result[0]], WlanHelpers.ToHexString(result));
            }

            #endregion

        }
        catch (Exception ex)
        {
            // An exception here (for example, frame.Bits shorter than offset + 2) is logged, and
            // the method then returns string.Empty.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        // This is reached for unhandled offsets as well as after an exception, so callers cannot
        // tell the two cases apart.
        return string.Empty;
    }

    /// <summary>
    /// Builds a section node for a 16-bit frame. Details holds the hex of all its bits, and eight
    /// children each describe one two-bit field, from bits 0–1 up to 14–15.
    /// </summary>
    public static TreeNodeViewModel BuildSection(VhtMcsMap.RawFrame frame, string name, string prefix)
    {
        // Starts as a blank node, so on an exception the caller gets an empty TreeNodeViewModel
        // rather than null.
        TreeNodeViewModel _return = new TreeNodeViewModel();

        try
        {
            // Each child's name shows the high bit of its pair first, then the low bit. Its
            // details come from FormatBitPair at the pair's low offset, which matches one of the
            // even offsets that FormatBitPair handles.
            _return = new TreeNodeViewModel()
            {
                ID = SectionId,
                Name = name,
                Details = BitsToText(frame.Bits),
                Children = new ObservableCollection<TreeNodeViewModel>
                    {
                        CreateBitmaskItem(0, string.Format(StringTable.aca(1626755503), WlanHelpers.FormatYesNo(frame.Bits[1]), WlanHelpers.FormatYesNo(frame.Bits[0])), FormatBitPair(frame, 0, prefix)),
                        CreateBitmaskItem(0, string.Format(StringTable.aca(1626752801), WlanHelpers.FormatYesNo(frame.Bits[3]), WlanHelpers.FormatYesNo(frame.Bits[2])), FormatBitPair(frame, 2, prefix)),
                        CreateBitmaskItem(0, string.Format(StringTable.aca(1626756933), WlanHelpers.FormatYesNo(frame.Bits[5]), WlanHelpers.FormatYesNo(frame.Bits[4])), FormatBitPair(frame, 4, prefix)),
                        CreateBitmaskItem(0, string.Format(StringTable.aca(1626757027), WlanHelpers.FormatYesNo(frame.Bits[7]), WlanHelpers.FormatYesNo(frame.Bits[6])), FormatBitPair(frame, 6, prefix)),
                        CreateBitmaskItem(0, string.Format(StringTable.aca(1626752783), WlanHelpers.FormatYesNo(frame.Bits[9]), WlanHelpers.FormatYesNo(frame.Bits[8])), FormatBitPair(frame, 8, prefix)),
                        CreateBitmaskItem(0, string.Format(StringTable.aca(1626750704), WlanHelpers.FormatYesNo(frame.Bits[11]), WlanHelpers.FormatYesNo(frame.Bits[10])), FormatBitPair(frame, 10, prefix)),
                        CreateBitmaskItem(0, string.Format(StringTable.aca(1626757089), WlanHelpers.FormatYesNo(frame.Bits[13]), WlanHelpers.FormatYesNo(frame.Bits[12])), FormatBitPair(frame, 12, prefix)),
                        CreateBitmaskItem(0, string.Format(StringTable.aca(1626754124), WlanHelpers.FormatYesNo(frame.Bits[15]), WlanHelpers.FormatYesNo(frame.Bits[14])), FormatBitPair(frame, 14, prefix))
                    },
                IENumberVisibility = false,
                LengthVisibility = false
            };
        }
        catch (Exception ex)
        {
            // Any exception while building the initializer leaves _return as the blank node from
            // above.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        // Unlike the element factories, this never returns null.
        return _return;
    }

    #endregion

    #region Tagged Param Set

    /// <summary>
    /// Wraps a parsed information element in a node. An element whose number has no entry in
    /// ElementNumberNames is flagged IsUnkown, and its raw data is shown as hex. A known element
    /// shows a fixed detail text instead, with the data moved into its children.
    /// </summary>
    public static TreeNodeViewModel CreateElement(InformationElements.InformationElement element)
    {
        try
        {
            //MSG
            #region MSG

            string name = LookupElementName(element);

            // IsUnkown compares against the same StringTable key that LookupElementName returns as
            // its fallback. Changing one key without the other would stop unknown elements from
            // being flagged. ID is offset by 2001, so element number 0 gets ID 2001 and element
            // 221 gets 2222.
            return new TreeNodeViewModel()
            {
                IsUnkown = name == StringTable.aca(1626744362),
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = name,
                Details = name == StringTable.aca(1626744362) ? BytesToHexString(element.ItsData) : StringTable.aca(1626755857),
                Children = BuildChildren(element),
                LengthVisibility = true,
                IENumberVisibility = true
            };

            #endregion
        }
        catch (Exception ex)
        {
            // Returns null after logging, for example when element is null.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Same node shape as CreateElement, but marked IsError and showing the caller's details
    /// instead of hex or fixed text.
    /// </summary>
    public static TreeNodeViewModel CreateErrorElement(InformationElements.InformationElement element, string details)
    {
        try
        {
            //ERROR
            #region Error

            string name = string.Empty;

            // For element number 0xFF, the name is taken from the first data byte through
            // ElementNames2, which is the element ID extension layout of 802.11. Other numbers use
            // the ordinary lookup.
            if (element.ItsNumber != 0xFF)
            {
                name = LookupElementName(element);
            }
            else
            {
                // If ItsData is empty, or that byte has no entry in ElementNames2, the exception
                // is caught below and null is returned.
                name = ElementNames2[WlanHelpers.SliceBytes(element.ItsData, 0, 1)[0]];
            }

            return new TreeNodeViewModel()
            {
                IsError = true,
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = name,
                Details = details,
                Children = BuildChildren(element),
                LengthVisibility = true,
                IENumberVisibility = true
            };

            #endregion
        }
        catch (Exception ex)
        {
            // Returns null after logging; callers must handle a missing node.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Produces the three standard child rows of an element, in fixed order: number, length, then
    /// the raw data bytes.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildChildren(InformationElements.InformationElement element)
    {
        ObservableCollection<TreeNodeViewModel> _return = new ObservableCollection<TreeNodeViewModel>();

        try
        {
            // Each factory catches its own exceptions and returns null, so the collection can hold
            // null entries rather than ending early.
            _return.Add(CreateNumberItem(element));
            _return.Add(CreateLengthItem(element));
            _return.Add(CreateBytesItem(element.ItsData, StringTable.aca(1626755966)));
        }
        catch (Exception ex)
        {
            // Reached only if something outside the factories throws, such as element being null.
            // The rows already added are kept.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return _return;
    }

    /// <summary>
    /// Plain detail row under a fixed StringTable label, with the number and length columns hidden.
    /// </summary>
    public static TreeNodeViewModel CreateTextItem(string details)
    {
        try
        {
            //MSG
            #region MSG

            return new TreeNodeViewModel()
            {
                IENumber = 0,
                Name = StringTable.aca(1626846310),
                Details = details,
                Length = 0,
                LengthVisibility = false,
                IENumberVisibility = false
            };

            #endregion
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Shows two values in one detail string: first, then the shared separator key used by
    /// JoinStrings and AppendWithSeparator, then second, all placed by a StringTable format.
    /// </summary>
    public static TreeNodeViewModel CreateLabeledItem(string first, string second)
    {
        try
        {
            //MSG
            #region MSG

            return new TreeNodeViewModel()
            {
                IENumber = 0,
                Name = StringTable.aca(1626768707),
                Details = string.Format(StringTable.aca(1626756781), first, StringTable.aca(1626762507), second),
                Length = 0,
                LengthVisibility = false,
                IENumberVisibility = false
            };

            #endregion
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Same shape as CreateTextItem but with a different fixed label.
    /// </summary>
    public static TreeNodeViewModel CreateNoteItem(string details)
    {
        try
        {
            //MSG
            #region MSG

            return new TreeNodeViewModel()
            {
                IENumber = 0,
                Name = StringTable.aca(1626768733),
                Details = details,
                Length = 0,
                LengthVisibility = false,
                IENumberVisibility = false
            };

            #endregion
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Row showing the element number in decimal, for example 48 becomes "48".
    /// </summary>
    public static TreeNodeViewModel CreateNumberItem(InformationElements.InformationElement element)
    {
        try
        {
            //id
            #region ID

            TreeNodeViewModel _return = new TreeNodeViewModel()
            {
                IENumber = 0,
                Name = StringTable.aca(1626744329)
            };
            // ItsNumber is a ushort, so the text has no sign and no hex prefix.
            ushort number = element.ItsNumber;
            _return.Details = number.ToString();
            _return.Length = 0;
            _return.LengthVisibility = false;
            // Child rows hide both columns because the parent element node already shows them.
            _return.IENumberVisibility = false;

            return _return;

            #endregion
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Like CreateNumberItem, but for any int passed by the caller, so negative values keep their
    /// minus sign.
    /// </summary>
    public static TreeNodeViewModel CreateIntItem(int value)
    {
        try
        {
            //id #
            #region ID #

            return new TreeNodeViewModel()
            {
                IENumber = 0,
                Name = StringTable.aca(1626744327),
                Details = value.ToString(),
                Length = 0,
                LengthVisibility = false,
                IENumberVisibility = false
            };

            #endregion
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Row showing the element length followed by one of two suffixes. Lengths 0 and 1 take the
    /// first suffix and 2 or more take the second: a length of 1 gives "1" plus the first suffix,
    /// and 5 gives "5" plus the second.
    /// </summary>
    public static TreeNodeViewModel CreateLengthItem(InformationElements.InformationElement element)
    {
        try
        {
            //length
            #region Length

            TreeNodeViewModel _return = new TreeNodeViewModel()
            {
                IENumber = 0,
                Name = StringTable.aca(1626744427)
            };
            ushort length = element.ItsLength;
            // The ToString call on the chosen suffix has no effect on the text, because the suffix
            // is already a string.
            _return.Details = length.ToString() + (length < 2 ? StringTable.aca(1626744436) : StringTable.aca(1626744441)).ToString();
            _return.Length = 0;
            _return.LengthVisibility = false;
            _return.IENumberVisibility = false;

            return _return;

            #endregion
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Shows the element length less one, for layouts whose first data byte is not counted.
    /// </summary>
    public static TreeNodeViewModel CreateLengthMinusOneItem(InformationElements.InformationElement element)
    {
        try
        {
            //length
            #region Length

            TreeNodeViewModel _return = new TreeNodeViewModel()
            {
                IENumber = 0,
                Name = StringTable.aca(1626744427)
            };
            // The subtraction is done in int, so a length of 0 gives -1 rather than wrapping. -1
            // is below 2, so it takes the first suffix.
            int length = element.ItsLength - 1;
            _return.Details = length.ToString() + (element.ItsLength - 1 < 2 ? StringTable.aca(1626744436) : StringTable.aca(1626744441)).ToString();
            _return.Length = 0;
            _return.LengthVisibility = false;
            _return.IENumberVisibility = false;

            return _return;

            #endregion
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Row with a caller-chosen name whose details are the data as space-separated hex pairs, for
    /// example {0x01, 0xAB} becomes "01 AB".
    /// </summary>
    public static TreeNodeViewModel CreateBytesItem(byte[] data, string name)
    {
        try
        {
            //data
            #region Data

            return new TreeNodeViewModel()
            {
                IENumber = 0,
                IENumberVisibility = false,
                Name = name,
                Length = 0,
                LengthVisibility = false,
                Details = BytesToHexString(data)
            };

            #endregion
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// General row with an explicit ID. It differs from CreateBitmaskItem only in leaving IsBitmask
    /// unset.
    /// </summary>
    public static TreeNodeViewModel CreateItem(int id, string name, string details)
    {
        try
        {
            //data
            #region Data

            return new TreeNodeViewModel()
            {
                ID = id,
                IENumber = 0,
                Name = name,
                Details = details,
                LengthVisibility = false,
                IENumberVisibility = false
            };

            #endregion
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Same as CreateItem, but with IsBitmask set. It is used for every bit-group row built in this
    /// class.
    /// </summary>
    public static TreeNodeViewModel CreateBitmaskItem(int id, string name, string details)
    {
        try
        {
            //data
            #region Data

            return new TreeNodeViewModel()
            {
                ID = id,
                IENumber = 0,
                Name = name,
                Details = details,
                IsBitmask = true,
                LengthVisibility = false,
                IENumberVisibility = false
            };

            #endregion
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Maps an element number to its display name. Any exception from the lookup, including a
    /// number with no entry or a null element, yields the fallback string that CreateElement tests
    /// for to set IsUnkown.
    /// </summary>
    public static string LookupElementName(InformationElements.InformationElement element)
    {
        try
        {
            return ElementNumberNames[element.ItsNumber];
        }
        catch
        {
            // This catch does not log, because an unknown element number is an expected case here.
            return StringTable.aca(1626744362);
        }
    }

    #endregion

    #region Supported Rates

    /// <summary>
    /// Formats a supported-rate entry by dividing its rate by 1000, then adding a marker suffix
    /// when the rate is flagged basic. For example, 54000 gives "54" and 5500 gives "5.5".
    /// double.ToString uses the current culture, so the decimal separator can be a comma.
    /// </summary>
    public static string FormatSupportedRate(WinFi.Shared.WiFi.ieee80211.ie.ieee80211_supported_rate supportedRate)
    {
        try
        {
            //RATE
            #region rate

            double rate = supportedRate.rate / 1000.0;
            // Without the basic flag, an empty string is appended and the number stands alone.
            string result = rate.ToString() + (supportedRate.basic ? StringTable.aca(1626847530) : string.Empty).ToString();

            return result;

            #endregion
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        // Reached only after an exception, such as a null supportedRate.
        return string.Empty;
    }

    #endregion

    #region Format Routine

    /// <summary>
    /// Hex text for a whole BitArray.
    /// </summary>
    public static string BitsToText(BitArray bits)
    {
        ///RETURN
        #region HexString

        try
        {
            // BitsToBytes supplies a byte buffer for the full bit range.
            byte[] copyBits = WlanHelpers.BitsToBytes(bits, 0, bits.Length);
            // CopyTo then writes the packed bits of the whole array into that buffer from byte 0,
            // using BitArray's own order, in which bit 0 is the low bit of byte 0. If the buffer
            // is shorter than the bit count divided by 8 and rounded up, CopyTo throws and the
            // method returns an empty string.
            bits.CopyTo(copyBits, 0);

            return WlanHelpers.ToHexString(copyBits);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;

        #endregion
    }

    /// <summary>
    /// Hex text for count bits starting at start. The packing is left entirely to
    /// WlanHelpers.BitsToBytes, unlike BitsToText.
    /// </summary>
    public static string BitsToString(BitArray bits, int start, int count)
    {
        ///RETURN
        #region HexString

        try
        {
            byte[] copyBits = WlanHelpers.BitsToBytes(bits, start, count);

            return WlanHelpers.ToHexString(copyBits);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;

        #endregion
    }

    /// <summary>
    /// Maps a bool to one of two StringTable texts; the empty string is returned only if the lookup
    /// throws.
    /// </summary>
    public static string BoolToText(bool value)
    {
        try
        {
            //STRING
            #region string

            return value ? StringTable.aca(1626754637) : StringTable.aca(1626754675);

            #endregion
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    /// <summary>
    /// Formats a single byte as a StringTable prefix followed by two hex digits, for example 0x0A
    /// becomes the prefix plus "0A".
    /// </summary>
    public static string ByteToLabel(byte value)
    {
        try
        {
            //hex
            #region hex

            return StringTable.aca(1626849272) + BytesToHexString(new byte[] { value });

            #endregion
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        // The fallback is the decimal value, so 10 becomes "10" rather than hex.
        return value.ToString();
    }

    /// <summary>
    /// BitConverter.ToString gives "AA-BB-CC", and the dashes are replaced so the result reads "AA
    /// BB CC". An empty array gives an empty string.
    /// </summary>
    public static string BytesToHexString(byte[] data)
    {
        try
        {
            //RETURN
            #region Hex string

            return BitConverter.ToString(data).Replace('-', ' ');

            #endregion
        }
        catch (Exception ex)
        {
            // A null array makes BitConverter throw, so the method logs the exception and returns
            // an empty string.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    /// <summary>
    /// Joins the items with the shared separator. A separator is added only once the result is
    /// non-empty, so leading empty items vanish: {"", "a", "b"} gives "a", separator, "b". An empty
    /// item later in the list still adds a separator: {"a", "", "b"} gives "a", separator,
    /// separator, "b".
    /// </summary>
    public static string JoinStrings(List<string> items)
    {
        string _return = string.Empty;

        try
        {
            //FOREACH
            #region for each row of list

            foreach (string item in items)
            {
                // Checking the accumulated text, rather than the loop position, is what decides
                // whether a separator is needed.
                if (_return != string.Empty)
                {
                    _return += StringTable.aca(1626762507);
                }

                _return += item;
            }

            #endregion
        }
        catch (Exception ex)
        {
            // A null list is logged here, and an empty string is returned.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return _return;
    }

    #endregion

    #region Support Methods

    /// <summary>
    /// Collects, separated, the names of the set bits between first and last inclusive. Only
    /// indexes that have an entry in names are considered, so set bits without a name are skipped.
    /// For example, names {0: A, 2: C} with bits 0 and 2 set over 0..3 gives "A", separator, "C".
    /// </summary>
    private static string CollectSetNames(Dictionary<int, string> names, BitArray bits, int first, int last)
    {
        string result = string.Empty;

        try
        {
            //FOR
            #region for

            for (int i = first; i <= last; i++)
            {
                // ContainsKey is checked first, so the bit is read only for named indexes.
                if (names.ContainsKey(i) && bits[i])
                {
                    AppendWithSeparator(names[i], ref result);
                }
            }

            #endregion
        }
        catch (Exception ex)
        {
            // An index beyond bits.Length throws here, and the names gathered before that index
            // are returned.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return result;
    }

    /// <summary>
    /// Appends value to target by reference, putting the shared separator in front unless target is
    /// still empty; JoinStrings uses the same rule.
    /// </summary>
    private static void AppendWithSeparator(string value, ref string target)
    {
        try
        {
            //append with separator
            #region append with separator

            if (target != string.Empty)
            {
                target += StringTable.aca(1626762507);
            }

            target += value;

            #endregion
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
    }

    #endregion

    #endregion
}
