/*
 * Turns one information element's payload into a labelled tree of TreeNodeViewModel nodes and a
 * one-line summary for display. There are two families of element. The first has a two-byte flag
 * word, and each set flag among the first twelve pulls in a two-byte value that follows it in flag
 * order. The second is wrapped in ieee80211_rm_enabled_capabilities, and one group node is added
 * for each byte the bit array covers. Every public method catches any exception, logs it with the
 * caller name, and returns a fallback value, so callers never see a throw.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;

public static partial class ElementTreeBuilder {
	/// <summary>
	/// Returns the number and length items, then a node that breaks the flag word into bits, then
	/// one item per set flag, then the raw bytes. If a step throws, the items added so far are
	/// still returned.
	/// </summary>
	public static ObservableCollection<TreeNodeViewModel> BuildRequestNodes(InformationElements.InformationElement ie) {
		var list = new ObservableCollection<TreeNodeViewModel>();
		try {
			// Information Element Number & Length are fixed for all Information Elements.
			list.Add(CreateNumberItem(ie));
			// Number and length come before any parsing of the payload, so even a payload that
			// fails to parse still shows them.
			list.Add(CreateLengthItem(ie));
			// The payload is read as a bit array. Indexes 0 to 15 cover the first two bytes, which
			// hold the flags, and the root node's details show those same two bytes as hex.
			var flags = WlanHelpers.ToBitArray(ie.ItsData);
			// Bits 0 to 11 each get their own child. Bits 12 to 15 share one child, and their
			// yes/no values are passed highest bit first (15, 14, 13, 12).
			list.Add(new TreeNodeViewModel {
				ID = RootId,
				Name = RootName,
				Details = WlanHelpers.ToHexString(WlanHelpers.SliceBytes(ie.ItsData, 0, 2)),
				Children = new ObservableCollection<TreeNodeViewModel> {
					CreateBitmaskItem(0, string.Format(StringTable.Get(1626755926), WlanHelpers.FormatYesNo(flags[0])), FormatBitFlags(flags, 0)),
					CreateBitmaskItem(0, string.Format(StringTable.Get(1626756018), WlanHelpers.FormatYesNo(flags[1])), FormatBitFlags(flags, 1)),
					CreateBitmaskItem(0, string.Format(StringTable.Get(1626755998), WlanHelpers.FormatYesNo(flags[2])), FormatBitFlags(flags, 2)),
					CreateBitmaskItem(0, string.Format(StringTable.Get(1626756090), WlanHelpers.FormatYesNo(flags[3])), FormatBitFlags(flags, 3)),
					CreateBitmaskItem(0, string.Format(StringTable.Get(1626756038), WlanHelpers.FormatYesNo(flags[4])), FormatBitFlags(flags, 4)),
					CreateBitmaskItem(0, string.Format(StringTable.Get(1626755618), WlanHelpers.FormatYesNo(flags[5])), FormatBitFlags(flags, 5)),
					CreateBitmaskItem(0, string.Format(StringTable.Get(1626755598), WlanHelpers.FormatYesNo(flags[6])), FormatBitFlags(flags, 6)),
					CreateBitmaskItem(0, string.Format(StringTable.Get(1626755690), WlanHelpers.FormatYesNo(flags[7])), FormatBitFlags(flags, 7)),
					CreateBitmaskItem(0, string.Format(StringTable.Get(1626755702), WlanHelpers.FormatYesNo(flags[8])), FormatBitFlags(flags, 8)),
					CreateBitmaskItem(0, string.Format(StringTable.Get(1626755469), WlanHelpers.FormatYesNo(flags[9])), FormatBitFlags(flags, 9)),
					CreateBitmaskItem(0, string.Format(StringTable.Get(1626755561), WlanHelpers.FormatYesNo(flags[10])), FormatBitFlags(flags, 10)),
					CreateBitmaskItem(0, string.Format(StringTable.Get(1626755573), WlanHelpers.FormatYesNo(flags[11])), FormatBitFlags(flags, 11)),
					CreateBitmaskItem(0, string.Format(StringTable.Get(1626753993), WlanHelpers.FormatYesNo(flags[15]), WlanHelpers.FormatYesNo(flags[14]), WlanHelpers.FormatYesNo(flags[13]), WlanHelpers.FormatYesNo(flags[12])), FormatBitFlags(flags, 12))
				},
				IENumberVisibility = false,
				LengthVisibility = false
			});
			// Every set flag is followed by a two byte value, in flag order.
			var fieldLabels = new[] {
				StringTable.Get(1626753579), StringTable.Get(1626753573), StringTable.Get(1626753599), StringTable.Get(1626753545),
				StringTable.Get(1626753539), StringTable.Get(1626753565), StringTable.Get(1626753559), StringTable.Get(1626753633),
				StringTable.Get(1626753659), StringTable.Get(1626753653), StringTable.Get(1626753615), StringTable.Get(1626753625)
			};
			// The values start just after the two flag bytes. Only set flags use up space. For
			// example, if only flags 0 and 3 are set, flag 0 reads bytes 2 and 3, and flag 3 reads
			// bytes 4 and 5.
			var offset = 2;
			for (var bit = 0; bit < fieldLabels.Length; bit++) {
				if (flags[bit]) {
					// BitConverter reads the two bytes in host byte order. On a little-endian
					// machine, the bytes 0x10 0x00 read as 16.
					list.Add(CreateItem(0, fieldLabels[bit], BitConverter.ToUInt16(WlanHelpers.SliceBytes(ie.ItsData, offset, 2), 0).ToString()));
					// The offset moves only after a value has been read. A clear flag takes no
					// bytes, so it must not move the offset.
					offset += 2;
				}
			}
			// The raw payload is added last, after all the decoded items.
			list.Add(CreateBytesItem(ie.ItsData, StringTable.Get(1626755966)));
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return list;
	}
	/// <summary>
	/// Builds the same walk as BuildRequestNodes, but as flat text with different labels. Each set
	/// flag adds its label, its value and a separator. If no flags are set, a fixed replacement
	/// text is used. If anything throws, the result is an empty string.
	/// </summary>
	public static string DescribeFlags(InformationElements.InformationElement ie) {
		try {
			var flags = WlanHelpers.ToBitArray(ie.ItsData);
			// The order of these labels must match bit indexes 0 to 11. This is the same order
			// BuildRequestNodes uses to read values.
			var fieldLabels = new[] {
				StringTable.Get(1626753619), StringTable.Get(1626753711), StringTable.Get(1626753723), StringTable.Get(1626753719),
				StringTable.Get(1626753667), StringTable.Get(1626753695), StringTable.Get(1626753771), StringTable.Get(1626753767),
				StringTable.Get(1626753779), StringTable.Get(1626753743), StringTable.Get(1626753755), StringTable.Get(1626753751)
			};
			var text = string.Empty;
			// The offset starts at 2 for the same reason as in BuildRequestNodes: the first two
			// bytes are the flag word.
			var offset = 2;
			for (var bit = 0; bit < fieldLabels.Length; bit++) {
				if (flags[bit]) {
					text = text + fieldLabels[bit] + BitConverter.ToUInt16(WlanHelpers.SliceBytes(ie.ItsData, offset, 2), 0).ToString() + StringTable.Get(1626863249);
					offset += 2;
				}
			}
			// An empty result means no flag from 0 to 11 was set.
			if (text == string.Empty) {
				text = StringTable.Get(1626846286);
			}
			// Only the trailing separator from the last value is removed. If the text does not end
			// with the separator, as with the replacement text, nothing is cut.
			return text.Substring(0, text.Length - (text.EndsWith(StringTable.Get(1626863249)) ? StringTable.Get(1626863249).Length : 0));
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return string.Empty;
	}
	/// <summary>
	/// Builds the generic top-level node for an element with no dedicated parser. The ID is 2001
	/// plus the element number, so element 5 gets ID 2006. On failure it returns the shared error
	/// element.
	/// </summary>
	public static TreeNodeViewModel CreateElementNode(InformationElements.InformationElement ie) {
		try {
			return new TreeNodeViewModel { ID = 2001 + ie.ItsNumber, IENumber = ie.ItsNumber, Length = ie.ItsLength, Name = LookupElementName(ie), Details = GetElementDetails(ie), Children = BuildBasicNodes(ie), LengthVisibility = true, IENumberVisibility = true };
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return CreateErrorElement(ie, StringTable.Get(1626751671));
	}
	/// <summary>
	/// Builds the generic child list: number, length, a single details line, and the raw bytes.
	/// </summary>
	public static ObservableCollection<TreeNodeViewModel> BuildBasicNodes(InformationElements.InformationElement ie) {
		var list = new ObservableCollection<TreeNodeViewModel>();
		try {
			// InformationElement Number & Length are fixed for all Information Elements.
			list.Add(CreateNumberItem(ie));
			// The details item calls GetElementDetails again, so the same text shows on both the
			// parent node and this child.
			list.Add(CreateLengthItem(ie));
			// Other things need special parsing per Information Element.
			list.Add(CreateItem(0, DetailsLabel, GetElementDetails(ie)));
			list.Add(CreateBytesItem(ie.ItsData, StringTable.Get(1626755966)));
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return list;
	}
	/// <summary>
	/// Uses the first payload byte as an index into IntTable328. The format string receives both
	/// the table entry and the byte's numeric value. An empty payload, or a byte past the table's
	/// end, throws; the exception is logged and an empty string is returned.
	/// </summary>
	public static string GetElementDetails(InformationElements.InformationElement ie) {
		try {
			return string.Format(StringTable.Get(1626755666), IntTable328[ie.ItsData[0]], ie.ItsData[0].ToString());
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return string.Empty;
	}
	/// <summary>
	/// Wraps the element in ieee80211_rm_enabled_capabilities. The byte count is the bit count
	/// divided by 8 and rounded up, so 40 bits gives 5 and 33 bits also gives 5. The same byte
	/// count drives both the summary and the child list, so the two always agree on how many groups
	/// appear.
	/// </summary>
	public static TreeNodeViewModel CreateCapabilitiesNode(InformationElements.InformationElement ie) {
		try {
			var caps = new RadioMeasurements.ieee80211_rm_enabled_capabilities(ie);
			// Convert.ToInt16 narrows the rounded double to a short. It is then passed where an
			// int is expected, which widens it implicitly.
			var length = Convert.ToInt16(Math.Ceiling(caps.bits.Length / 8.0));
			return new TreeNodeViewModel { ID = 2001 + ie.ItsNumber, IENumber = ie.ItsNumber, Length = ie.ItsLength, Name = LookupElementName(ie), Details = DescribeCapabilities(caps, length), Children = BuildCapabilityNodes(caps, length), LengthVisibility = true, IENumberVisibility = true };
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return CreateErrorElement(ie, StringTable.Get(1626751671));
	}
	/// <summary>
	/// Adds one group node for each byte present, up to five, between the number and length items
	/// and the raw bytes. A short element simply has fewer groups; it does not throw for bits that
	/// are not there.
	/// </summary>
	public static ObservableCollection<TreeNodeViewModel> BuildCapabilityNodes(RadioMeasurements.ieee80211_rm_enabled_capabilities caps, int length) {
		var list = new ObservableCollection<TreeNodeViewModel>();
		try {
			// Information Element Number & Length are fixed for all Information Elements.
			list.Add(CreateNumberItem(caps.Information_Element));
			list.Add(CreateLengthItem(caps.Information_Element));
			// Other things need special parsing per Information Element.
			if (length >= 1) {
				// The group builders return null when they fail, and that null is added to the
				// list as-is.
				list.Add(CreateBits0To7Node(caps));
			}
			if (length >= 2) {
				list.Add(CreateBitLeaf(caps));
			}
			if (length >= 3) {
				list.Add(CreateBits16To23Node(caps));
			}
			if (length >= 4) {
				list.Add(CreateBits24To31Node(caps));
			}
			if (length >= 5) {
				// The fifth group, which starts at bit 32, is built by BuildCapabilityTree rather
				// than by a group builder in this partial.
				list.Add(BuildCapabilityTree(caps));
			}
			list.Add(CreateBytesItem(caps.Information_Element.ItsData, StringTable.Get(1626755966)));
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return list;
	}
	/// <summary>
	/// Creates one summary entry per byte present, using the same length checks as
	/// BuildCapabilityNodes, and joins the entries with JoinStrings. Each entry is a byte label
	/// plus BitsToText applied to a slice that starts on that byte's boundary (0, 8, 16, 24 or 32).
	/// </summary>
	public static string DescribeCapabilities(RadioMeasurements.ieee80211_rm_enabled_capabilities caps, int length) {
		try {
			var item = new System.Collections.Generic.List<string>();
			if (length >= 1) {
				item.Add(string.Format(StringTable.Get(1626753315), StringTable.Get(1626753331), BitsToText(WlanHelpers.SliceBits(caps.bits, 0, 7))));
			}
			if (length >= 2) {
				item.Add(string.Format(StringTable.Get(1626753315), StringTable.Get(1626753281), BitsToText(WlanHelpers.SliceBits(caps.bits, 8, 7))));
			}
			if (length >= 3) {
				item.Add(string.Format(StringTable.Get(1626753315), StringTable.Get(1626753311), BitsToText(WlanHelpers.SliceBits(caps.bits, 16, 7))));
			}
			if (length >= 4) {
				item.Add(string.Format(StringTable.Get(1626753315), StringTable.Get(1626753389), BitsToText(WlanHelpers.SliceBits(caps.bits, 24, 7))));
			}
			if (length >= 5) {
				item.Add(string.Format(StringTable.Get(1626753315), StringTable.Get(1626753403), BitsToText(WlanHelpers.SliceBits(caps.bits, 32, 7))));
			}
			return JoinStrings(item);
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		// If anything throws, the fallback text includes the byte count so the summary is not
		// blank.
		return string.Format(StringTable.Get(1626753353), length.ToString());
	}
	/// <summary>
	/// Formats the detail line for one bit in the first byte, from 0 to 7. It pairs that bit's
	/// label with the text looked up from the bit's value. Bit 6 uses FlagTextAlt instead of
	/// FlagText. Any index outside 0 to 7 falls through to the empty string.
	/// </summary>
	public static string FormatBits0To7(BitArray bits, int index) {
		try {
			switch (index) {
				case 0: return string.Format(StringTable.Get(1626751815), Bit0Label, LookupTables.FlagText[bits[index]]);
				case 1: return string.Format(StringTable.Get(1626751815), Bit1Label, LookupTables.FlagText[bits[index]]);
				case 2: return string.Format(StringTable.Get(1626751815), Bit2Label, LookupTables.FlagText[bits[index]]);
				case 3: return string.Format(StringTable.Get(1626751815), Bit3Label, LookupTables.FlagText[bits[index]]);
				case 4: return string.Format(StringTable.Get(1626751815), Bit4Label, LookupTables.FlagText[bits[index]]);
				case 5: return string.Format(StringTable.Get(1626751815), Bit5Label, LookupTables.FlagText[bits[index]]);
				case 6: return string.Format(StringTable.Get(1626751815), Bit6Label, LookupTables.FlagTextAlt[bits[index]]);
				case 7: return string.Format(StringTable.Get(1626751815), Bit7Label, LookupTables.FlagText[bits[index]]);
			}
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return string.Empty;
	}
	/// <summary>
	/// Creates the group node for bits 0 to 7, with one child per bit. Each child's name shows the
	/// bit's yes/no value, and its details come from FormatBits0To7 for the same index.
	/// </summary>
	public static TreeNodeViewModel CreateBits0To7Node(RadioMeasurements.ieee80211_rm_enabled_capabilities caps) {
		try {
			return new TreeNodeViewModel { ID = Bits0To7Id, Name = string.Format(StringTable.Get(1626752060), BitFieldLabel, StringTable.Get(1626753331)), Details = string.Format(StringTable.Get(1626850415), BitsToText(WlanHelpers.SliceBits(caps.bits, 0, 7))), Children = new ObservableCollection<TreeNodeViewModel> { CreateBitmaskItem(0, string.Format(StringTable.Get(1626786656), WlanHelpers.FormatYesNo(caps.bits[0])), FormatBits0To7(caps.bits, 0)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626786674), WlanHelpers.FormatYesNo(caps.bits[1])), FormatBits0To7(caps.bits, 1)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626786628), WlanHelpers.FormatYesNo(caps.bits[2])), FormatBits0To7(caps.bits, 2)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626786646), WlanHelpers.FormatYesNo(caps.bits[3])), FormatBits0To7(caps.bits, 3)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626755433), WlanHelpers.FormatYesNo(caps.bits[4])), FormatBits0To7(caps.bits, 4)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626755451), WlanHelpers.FormatYesNo(caps.bits[5])), FormatBits0To7(caps.bits, 5)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626755405), WlanHelpers.FormatYesNo(caps.bits[6])), FormatBits0To7(caps.bits, 6)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626758324), WlanHelpers.FormatYesNo(caps.bits[7])), FormatBits0To7(caps.bits, 7)) }, LengthVisibility = false, IENumberVisibility = false };
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return null;
	}
	/// <summary>
	/// Works the same way as FormatBits0To7, but for bits 8 to 15. Bit 14 uses FlagTextAlt. Indexes
	/// outside 8 to 15 return an empty string.
	/// </summary>
	public static string FormatBits8To15(BitArray bits, int index) {
		try {
			switch (index) {
				case 8: return string.Format(StringTable.Get(1626751815), Bit8Label, LookupTables.FlagText[bits[index]]);
				case 9: return string.Format(StringTable.Get(1626751815), Bit9Label, LookupTables.FlagText[bits[index]]);
				case 10: return string.Format(StringTable.Get(1626751815), Bit10Label, LookupTables.FlagText[bits[index]]);
				case 11: return string.Format(StringTable.Get(1626751815), Bit11Label, LookupTables.FlagText[bits[index]]);
				case 12: return string.Format(StringTable.Get(1626751815), Bit12Label, LookupTables.FlagText[bits[index]]);
				case 13: return string.Format(StringTable.Get(1626751815), Bit13Label, LookupTables.FlagText[bits[index]]);
				case 14: return string.Format(StringTable.Get(1626751815), Bit14Label, LookupTables.FlagTextAlt[bits[index]]);
				case 15: return string.Format(StringTable.Get(1626751815), Bit15Label, LookupTables.FlagText[bits[index]]);
			}
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return string.Empty;
	}
	/// <summary>
	/// Creates the group node for bits 8 to 15. The eight name formats are reused in the same order
	/// as in the bits 0 to 7 group, and only the bit indexes are shifted by 8.
	/// </summary>
	public static TreeNodeViewModel CreateBitLeaf(RadioMeasurements.ieee80211_rm_enabled_capabilities caps) {
		try {
			return new TreeNodeViewModel { ID = Bits8To15Id, Name = string.Format(StringTable.Get(1626752060), BitFieldLabel, StringTable.Get(1626753281)), Details = string.Format(StringTable.Get(1626850415), BitsToText(WlanHelpers.SliceBits(caps.bits, 8, 7))), Children = new ObservableCollection<TreeNodeViewModel> { CreateBitmaskItem(0, string.Format(StringTable.Get(1626786656), WlanHelpers.FormatYesNo(caps.bits[8])), FormatBits8To15(caps.bits, 8)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626786674), WlanHelpers.FormatYesNo(caps.bits[9])), FormatBits8To15(caps.bits, 9)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626786628), WlanHelpers.FormatYesNo(caps.bits[10])), FormatBits8To15(caps.bits, 10)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626786646), WlanHelpers.FormatYesNo(caps.bits[11])), FormatBits8To15(caps.bits, 11)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626755433), WlanHelpers.FormatYesNo(caps.bits[12])), FormatBits8To15(caps.bits, 12)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626755451), WlanHelpers.FormatYesNo(caps.bits[13])), FormatBits8To15(caps.bits, 13)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626755405), WlanHelpers.FormatYesNo(caps.bits[14])), FormatBits8To15(caps.bits, 14)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626758324), WlanHelpers.FormatYesNo(caps.bits[15])), FormatBits8To15(caps.bits, 15)) }, LengthVisibility = false, IENumberVisibility = false };
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return null;
	}
	/// <summary>
	/// Bits 16 and 17 are single flags. Index 18 stands for the three-bit field 18 to 20, and index
	/// 21 stands for the field 21 to 23. Each of these fields is shown as a number from 0 to 7.
	/// </summary>
	public static string FormatBits16To23(BitArray bits, int index) {
		try {
			switch (index) {
				case 16: return string.Format(StringTable.Get(1626751815), Bit16Label, LookupTables.FlagText[bits[index]]);
				case 17: return string.Format(StringTable.Get(1626751815), Bit17Label, LookupTables.FlagText[bits[index]]);
				// The three bits are copied into positions 0 to 2 of an 8-bit array.
				// BitArray.CopyTo places index 0 in the least significant bit, so if bit 18 is
				// set, bit 19 is clear and bit 20 is set, the result is 1 + 4 = 5.
				case 18: {
						var basicBitArray = new BitArray(8) {
							[0] = bits[index],
							[1] = bits[index + 1],
							[2] = bits[index + 2]
						};
						var array = new byte[1];
						basicBitArray.CopyTo(array, 0);
						// The field is shown as a decimal number, not as yes/no text.
						return string.Format(StringTable.Get(1626751815), Bit18To20Label, array[0].ToString());
					}
				// Uses the same packing as case 18, applied to bits 21 to 23.
				case 21: {
						var basicBitArray2 = new BitArray(8) {
							[0] = bits[index],
							[1] = bits[index + 1],
							[2] = bits[index + 2]
						};
						var array2 = new byte[1];
						basicBitArray2.CopyTo(array2, 0);
						return string.Format(StringTable.Get(1626751815), Bit21To23Label, array2[0].ToString());
					}
			}
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return string.Empty;
	}
	/// <summary>
	/// Creates the group node for bits 16 to 23 with four children. The names of the two three-bit
	/// fields list their yes/no values highest bit first (20, 19, 18 and 23, 22, 21). Their details
	/// use the packed decimal value from FormatBits16To23.
	/// </summary>
	public static TreeNodeViewModel CreateBits16To23Node(RadioMeasurements.ieee80211_rm_enabled_capabilities caps) {
		try {
			return new TreeNodeViewModel { ID = Bits16To23Id, Name = string.Format(StringTable.Get(1626752060), BitFieldLabel, StringTable.Get(1626753311)), Details = string.Format(StringTable.Get(1626850415), BitsToText(WlanHelpers.SliceBits(caps.bits, 16, 7))), Children = new ObservableCollection<TreeNodeViewModel> { CreateBitmaskItem(0, string.Format(StringTable.Get(1626786656), WlanHelpers.FormatYesNo(caps.bits[16])), FormatBits16To23(caps.bits, 16)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626786674), WlanHelpers.FormatYesNo(caps.bits[17])), FormatBits16To23(caps.bits, 17)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626752841), WlanHelpers.FormatYesNo(caps.bits[20]), WlanHelpers.FormatYesNo(caps.bits[19]), WlanHelpers.FormatYesNo(caps.bits[18])), FormatBits16To23(caps.bits, 18)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626752863), WlanHelpers.FormatYesNo(caps.bits[23]), WlanHelpers.FormatYesNo(caps.bits[22]), WlanHelpers.FormatYesNo(caps.bits[21])), FormatBits16To23(caps.bits, 21)) }, LengthVisibility = false, IENumberVisibility = false };
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return null;
	}
	/// <summary>
	/// Index 24 stands for the three-bit field 24 to 26, shown as a number from 0 to 7. Bits 27 to
	/// 31 are single flags, and bit 30 uses FlagTextAlt. Indexes 25 and 26 return an empty string.
	/// </summary>
	public static string FormatBits24To31(BitArray bits, int index) {
		try {
			switch (index) {
				// The packing works like case 18 in FormatBits16To23, so bit 24 is the least
				// significant bit of the value.
				case 24: {
						var basicBitArray = new BitArray(8) {
							[0] = bits[index],
							[1] = bits[index + 1],
							[2] = bits[index + 2]
						};
						var array = new byte[1];
						basicBitArray.CopyTo(array, 0);
						return string.Format(StringTable.Get(1626751815), Bit24To26Label, array[0].ToString());
					}
				case 27: return string.Format(StringTable.Get(1626751815), Bit27Label, LookupTables.FlagText[bits[index]]);
				case 28: return string.Format(StringTable.Get(1626751815), Bit28Label, LookupTables.FlagText[bits[index]]);
				case 29: return string.Format(StringTable.Get(1626751815), Bit29Label, LookupTables.FlagText[bits[index]]);
				case 30: return string.Format(StringTable.Get(1626751815), Bit30Label, LookupTables.FlagTextAlt[bits[index]]);
				case 31: return string.Format(StringTable.Get(1626751815), Bit31Label, LookupTables.FlagText[bits[index]]);
			}
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return string.Empty;
	}
	/// <summary>
	/// Creates the group node for bits 24 to 31 with six children. The first child covers bits 24
	/// to 26 together, with their yes/no values listed highest bit first.
	/// </summary>
	public static TreeNodeViewModel CreateBits24To31Node(RadioMeasurements.ieee80211_rm_enabled_capabilities caps) {
		try {
			return new TreeNodeViewModel { ID = Bits24To31Id, Name = string.Format(StringTable.Get(1626752060), BitFieldLabel, StringTable.Get(1626753389)), Details = string.Format(StringTable.Get(1626850415), BitsToText(WlanHelpers.SliceBits(caps.bits, 24, 7))), Children = new ObservableCollection<TreeNodeViewModel> { CreateBitmaskItem(0, string.Format(StringTable.Get(1626753368), WlanHelpers.FormatYesNo(caps.bits[26]), WlanHelpers.FormatYesNo(caps.bits[25]), WlanHelpers.FormatYesNo(caps.bits[24])), FormatBits24To31(caps.bits, 24)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626786646), WlanHelpers.FormatYesNo(caps.bits[27])), FormatBits24To31(caps.bits, 27)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626755433), WlanHelpers.FormatYesNo(caps.bits[28])), FormatBits24To31(caps.bits, 28)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626755451), WlanHelpers.FormatYesNo(caps.bits[29])), FormatBits24To31(caps.bits, 29)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626755405), WlanHelpers.FormatYesNo(caps.bits[30])), FormatBits24To31(caps.bits, 30)), CreateBitmaskItem(0, string.Format(StringTable.Get(1626758324), WlanHelpers.FormatYesNo(caps.bits[31])), FormatBits24To31(caps.bits, 31)) }, LengthVisibility = false, IENumberVisibility = false };
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return null;
	}
	/// <summary>
	/// Bits 32 and 33 are single flags. Index 34 stands for the six-bit field 34 to 39. Every other
	/// index returns an empty string.
	/// </summary>
	public static string FormatBits32To34(BitArray bits, int index) {
		try {
			switch (index) {
				case 32: return string.Format(StringTable.Get(1626751815), Bit32Label, LookupTables.FlagText[bits[index]]);
				case 33: return string.Format(StringTable.Get(1626751815), Bit33Label, LookupTables.FlagText[bits[index]]);
				// Bits 34 to 39 become bits 0 to 5 of one byte. If only bits 34 and 39 are set,
				// the byte is 1 + 32 = 33, or 0x21.
				case 34: {
						var basicBitArray = new BitArray(8) {
							[0] = bits[index],
							[1] = bits[index + 1],
							[2] = bits[index + 2],
							[3] = bits[index + 3],
							[4] = bits[index + 4],
							[5] = bits[index + 5]
						};
						var array = new byte[1];
						basicBitArray.CopyTo(array, 0);
						// Unlike the three-bit fields, this value is shown as hex using
						// ToHexString, not as a decimal number.
						return string.Format(StringTable.Get(1626751815), Bit34To39Label, WlanHelpers.ToHexString(array));
					}
			}
		} catch (Exception exception) {
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), exception);
		}
		return string.Empty;
	}
}
