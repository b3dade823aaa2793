/*
 * Turns raw information-element bytes into TreeNodeViewModel trees and one-line summary strings
 * for display. CreateTaggedNode reads the first data byte as an extension id. It either hands the
 * element to a dedicated builder or assembles a generic node whose Details and Children come from
 * FormatElementDetails and CreateChildNodes, which both switch on that same id. The entry-based
 * methods read bit fields from entry.TransmitPowerInfo().bits and halved MaxPower values, and
 * reuse FormatByteField for both tree rows and summary text. Each method with a catch block logs
 * any exception through WinFiApp.LogException with the caller name and returns a fallback instead
 * of rethrowing: a partial collection, an empty string, null or an error node.
 */
using static InformationElements;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WinFi;

public static partial class ElementTreeBuilder
{
	/// <summary>
	/// Builds the flat list of top-level rows for one entry, in a fixed order: number, length, the
	/// bit-field node, one row per MaxPower value that exists, then the raw bytes. If any step
	/// throws, the rows added so far are still returned, so callers can get a shorter list rather
	/// than an exception.
	/// </summary>
	public static ObservableCollection<TreeNodeViewModel> CreateRootNodes(ElementData.InformationElementEntry entry)
	{
		ObservableCollection<TreeNodeViewModel> observableCollection = new ObservableCollection<TreeNodeViewModel>();
		try
		{
			// The number and length rows come from the wrapped infoElement, not from the entry, so
			// they describe the element header that the entry was parsed from.
			observableCollection.Add(CreateNumberItem(entry.infoElement));
			observableCollection.Add(CreateLengthItem(entry.infoElement));
			// CreateRootNode returns null when it fails, and that null is added as a row here,
			// because nothing checks it first.
			observableCollection.Add(CreateRootNode(entry));
			// Each MaxPower accessor is called twice: once to test HasValue and again to compute
			// the shown value. The row is only added when the first call yields a value.
			double? num = entry.MaxPower20();
			double? num2;
			if (num.HasValue)
			{
				ObservableCollection<TreeNodeViewModel> observableCollection2 = observableCollection;
				int num3 = 0;
				string text = Text561;
				num = entry.MaxPower20();
				double? num4 = default(double?);
				if (!num.HasValue)
				{
					num2 = default(double?);
					num4 = num2;
				}
				else
				{
					// The stored value is halved before display, so a MaxPower20 of 34 is shown as
					// 17 followed by the shared unit suffix string.
					num4 = num.GetValueOrDefault() * 0.5;
				}
				num2 = num4;
				// The first argument passed to CreateItem is always 0 for these rows, and the
				// label comes from Text561, Text562 or Text563 according to the channel-width
				// accessor.
				observableCollection2.Add(CreateItem(num3, text, num2.ToString() + StringTable.aca(1626818742)));
			}
			num = entry.MaxPower40();
			double? num5;
			if (num.HasValue)
			{
				ObservableCollection<TreeNodeViewModel> observableCollection3 = observableCollection;
				int num6 = 0;
				string text2 = Text562;
				num = entry.MaxPower40();
				double? num4 = default(double?);
				if (!num.HasValue)
				{
					num5 = default(double?);
					num4 = num5;
				}
				else
				{
					num4 = num.GetValueOrDefault() * 0.5;
				}
				num5 = num4;
				observableCollection3.Add(CreateItem(num6, text2, num5.ToString() + StringTable.aca(1626818742)));
			}
			num = entry.MaxPower80();
			double? num7;
			if (num.HasValue)
			{
				ObservableCollection<TreeNodeViewModel> observableCollection4 = observableCollection;
				int num8 = 0;
				string text3 = Text563;
				num = entry.MaxPower80();
				double? num4 = default(double?);
				if (!num.HasValue)
				{
					num7 = default(double?);
					num4 = num7;
				}
				else
				{
					num4 = num.GetValueOrDefault() * 0.5;
				}
				num7 = num4;
				observableCollection4.Add(CreateItem(num8, text3, num7.ToString() + StringTable.aca(1626818742)));
			}
			// The raw-bytes row is always last, so the tree lists decoded fields first and the
			// full payload after them.
			observableCollection.Add(CreateBytesItem(entry.infoElement.ItsData, StringTable.aca(1626755966)));
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// The collection is returned on both the success path and the logged-exception path.
		return observableCollection;
	}

	/// <summary>
	/// Produces the text counterpart of CreateRootNodes: the same halved MaxPower values, but
	/// formatted into strings and joined. It includes the bit fields at offsets 0 and 3 only, and
	/// leaves out the two-bit field at offset 6 that the tree shows.
	/// </summary>
	public static string BuildSummaryText(ElementData.InformationElementEntry entry)
	{
		try
		{
			List<string> list = new List<string>();
			// FormatByteField returns an empty string on failure, and that empty string is still
			// added to the list, so JoinStrings receives it like any other part.
			list.Add(FormatByteField(entry, 0));
			list.Add(FormatByteField(entry, 3));
			double? num = entry.MaxPower20();
			double? num2;
			if (num.HasValue)
			{
				List<string> list2 = list;
				string format = StringTable.aca(1626751815);
				string text = Text561;
				num = entry.MaxPower20();
				double? num3 = default(double?);
				if (!num.HasValue)
				{
					num2 = default(double?);
					num3 = num2;
				}
				else
				{
					num3 = num.GetValueOrDefault() * 0.5;
				}
				num2 = num3;
				// Each line uses the shared two-placeholder format string, with the label as the
				// first argument and the halved value plus unit suffix as the second. For a
				// MaxPower40 of 46 the second argument becomes 23 followed by the suffix.
				list2.Add(string.Format(format, text, num2.ToString() + StringTable.aca(1626818742)));
			}
			num = entry.MaxPower40();
			double? num4;
			if (num.HasValue)
			{
				List<string> list3 = list;
				string format2 = StringTable.aca(1626751815);
				string text2 = Text562;
				num = entry.MaxPower40();
				double? num3 = default(double?);
				if (!num.HasValue)
				{
					num4 = default(double?);
					num3 = num4;
				}
				else
				{
					num3 = num.GetValueOrDefault() * 0.5;
				}
				num4 = num3;
				list3.Add(string.Format(format2, text2, num4.ToString() + StringTable.aca(1626818742)));
			}
			num = entry.MaxPower80();
			double? num5;
			if (num.HasValue)
			{
				List<string> list4 = list;
				string format3 = StringTable.aca(1626751815);
				string text3 = Text563;
				num = entry.MaxPower80();
				double? num3 = default(double?);
				if (!num.HasValue)
				{
					num5 = default(double?);
					num3 = num5;
				}
				else
				{
					num3 = num.GetValueOrDefault() * 0.5;
				}
				num5 = num3;
				list4.Add(string.Format(format3, text3, num5.ToString() + StringTable.aca(1626818742)));
			}
			// Only the collected parts are joined. Absent MaxPower values add nothing, so the
			// summary has between two and five parts.
			return JoinStrings(list);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// Reached only after an exception was logged, so callers see an empty summary rather than
		// a partial one.
		return string.Empty;
	}

	/// <summary>
	/// Packs a run of bits from entry.TransmitPowerInfo().bits, starting at offset, into a small
	/// integer and formats it with a label. Only offsets 0, 3 and 6 are handled: 0 and 3 take three
	/// bits each and 6 takes two bits. Any other offset falls out of the switch and returns an
	/// empty string.
	/// </summary>
	public static string FormatByteField(ElementData.InformationElementEntry entry, int offset)
	{
		try
		{
			int num = offset;
			int num2 = num;
			switch (num2)
			{
			case 0:
			{
				// The bits are copied into the low positions of a fresh eight-bit BitArray.
				// BitArray.CopyTo maps index 0 to the least significant bit of the byte, so bits
				// true, false, true at offset..offset+2 give the value 1 + 4 = 5.
				BitArray bitArray = new BitArray(8);
				bitArray[0] = entry.TransmitPowerInfo().bits[offset];
				bitArray[1] = entry.TransmitPowerInfo().bits[offset + 1];
				bitArray[2] = entry.TransmitPowerInfo().bits[offset + 2];
				byte[] array = new byte[1];
				// The target array has one byte, which is enough because at most three bits are
				// set.
				bitArray.CopyTo(array, 0);
				return string.Format(StringTable.aca(1626751815), Text566, array[0]);
			}
			case 3:
			{
				BitArray bitArray4 = new BitArray(8);
				bitArray4[0] = entry.TransmitPowerInfo().bits[offset];
				bitArray4[1] = entry.TransmitPowerInfo().bits[offset + 1];
				bitArray4[2] = entry.TransmitPowerInfo().bits[offset + 2];
				byte[] array4 = new byte[1];
				bitArray4.CopyTo(array4, 0);
				// This case uses a three-placeholder format. The middle argument is one of two
				// fixed strings, picked by whether the packed value is zero, and the raw number
				// follows it. For example, bits 3..5 of false, true, false give 2, which takes the
				// non-zero branch.
				return string.Format(StringTable.aca(1626751876), Text567, array4[0] == 0 ? StringTable.aca(1626747881) : StringTable.aca(1626846310), array4[0]);
			}
			case 6:
			{
				// Only bits 6 and 7 are read here, so the packed value ranges from 0 to 3.
				BitArray bitArray7 = new BitArray(8);
				bitArray7[0] = entry.TransmitPowerInfo().bits[offset];
				bitArray7[1] = entry.TransmitPowerInfo().bits[offset + 1];
				byte[] array7 = new byte[1];
				bitArray7.CopyTo(array7, 0);
				return string.Format(StringTable.aca(1626751815), Text568, array7[0]);
			}
			}
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// Returned both for offsets the switch does not handle and after a logged exception, such
		// as an index beyond the end of the bits array.
		return string.Empty;
	}

	/// <summary>
	/// Builds the node that breaks the eight bits of entry.TransmitPowerInfo().bits into three
	/// sub-rows. Its Details shows all eight bits through BitsToText, and each child pairs a
	/// per-bit yes/no breakdown with the matching FormatByteField text.
	/// </summary>
	public static TreeNodeViewModel CreateRootNode(ElementData.InformationElementEntry entry)
	{
		try
		{
			// The yes/no arguments are passed from the highest bit of each field down to the
			// lowest (2,1,0, then 5,4,3, then 7,6), so the formatted mask lists bits in descending
			// order within the field.
			return new TreeNodeViewModel
			{
				ID = Value564,
				Name = Text565,
				Details = BitsToText(entry.TransmitPowerInfo().bits),
				Children = new ObservableCollection<TreeNodeViewModel>
				{
					CreateBitmaskItem(0, string.Format(StringTable.aca(1626753368), WlanHelpers.FormatYesNo(entry.TransmitPowerInfo().bits[2]), WlanHelpers.FormatYesNo(entry.TransmitPowerInfo().bits[1]), WlanHelpers.FormatYesNo(entry.TransmitPowerInfo().bits[0])), FormatByteField(entry, 0)),
					CreateBitmaskItem(0, string.Format(StringTable.aca(1626747874), WlanHelpers.FormatYesNo(entry.TransmitPowerInfo().bits[5]), WlanHelpers.FormatYesNo(entry.TransmitPowerInfo().bits[4]), WlanHelpers.FormatYesNo(entry.TransmitPowerInfo().bits[3])), FormatByteField(entry, 3)),
					CreateBitmaskItem(0, string.Format(StringTable.aca(1626747848), WlanHelpers.FormatYesNo(entry.TransmitPowerInfo().bits[7]), WlanHelpers.FormatYesNo(entry.TransmitPowerInfo().bits[6])), FormatByteField(entry, 6))
				},
				LengthVisibility = false,
				IENumberVisibility = false
			};
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// Returns null only after a logged exception. CreateRootNodes adds the result without
		// checking it.
		return null;
	}

	/// <summary>
	/// Decodes the first byte of element.ItsData as four bit fields and builds a full element node
	/// from them. The fields are bits 0-1, 2-3, 4-6 and 7, indexed in the order that
	/// WlanHelpers.ToBitArray returns them.
	/// </summary>
	public static TreeNodeViewModel CreateElementNode2(InformationElement element)
	{
		try
		{
			// Every later step indexes str[0] to str[7], so data shorter than one byte throws here
			// or below, and control passes to the error node at the end.
			BitArray str = WlanHelpers.ToBitArray(element.ItsData);
			BitArray bitArray = new BitArray(8);
			bitArray[0] = str[0];
			bitArray[1] = str[1];
			byte[] array = new byte[1];
			bitArray.CopyTo(array, 0);
			// Bits 0 and 1 pack into a value from 0 to 3 that is used directly as a key into
			// ByteTable575. For example, bit 0 set and bit 1 clear gives key 1.
			string text = ByteTable575[array[0]];
			BitArray bitArray2 = new BitArray(8);
			bitArray2[0] = str[2];
			bitArray2[1] = str[3];
			byte[] array2 = new byte[1];
			// The bits 2-3 field is never looked up in a table. It only appears as hex in its
			// child row and is left out of the Details text.
			bitArray2.CopyTo(array2, 0);
			BitArray bitArray3 = new BitArray(8);
			bitArray3[0] = str[4];
			bitArray3[1] = str[5];
			bitArray3[2] = str[6];
			byte[] array3 = new byte[1];
			bitArray3.CopyTo(array3, 0);
			// Bits 4 to 6 give a key from 0 to 7 for ByteTable576. For example, bits false, true,
			// true give 2 + 4 = 6.
			string str2 = ByteTable576[array3[0]];
			// Bit 7 is a single flag, so it is converted to text directly instead of being packed
			// into a byte.
			string str3 = BoolToText(str[7]);
			string details = string.Empty;
			// Details is built from three label and value pairs joined by the same separator
			// strings. It covers the fields from bits 0-1, 4-6 and 7 in that order.
			details = details + Text571 + StringTable.aca(1626857088) + text;
			details = details + StringTable.aca(1626863249) + Text573 + StringTable.aca(1626857088) + str2;
			details = details + StringTable.aca(1626863249) + Text574 + StringTable.aca(1626857088) + str3;
			// The node ID is 2001 plus the element number, so an element numbered 5 gets ID 2006.
			// The header node shows its number and length, unlike its bit-field child.
			return new TreeNodeViewModel
			{
				ID = 2001 + element.ItsNumber,
				IENumber = element.ItsNumber,
				Length = element.ItsLength,
				Name = LookupElementName(element),
				Details = details,
				Children = new ObservableCollection<TreeNodeViewModel>
				{
					CreateNumberItem(element),
					CreateLengthItem(element),
					new TreeNodeViewModel
					{
						ID = Value569,
						Name = Text570,
						Details = WlanHelpers.ToHexString(element.ItsData),
						Children = new ObservableCollection<TreeNodeViewModel>
						{
							CreateBitmaskItem(0, string.Format(StringTable.aca(1626751979), WlanHelpers.FormatYesNo(str[1]), WlanHelpers.FormatYesNo(str[0])), string.Format(StringTable.aca(1626751876), Text571, text, WlanHelpers.ToHexString(array))),
							CreateBitmaskItem(0, string.Format(StringTable.aca(1626751999), WlanHelpers.FormatYesNo(str[3]), WlanHelpers.FormatYesNo(str[2])), string.Format(StringTable.aca(1626751815), Text572, WlanHelpers.ToHexString(array2))),
							CreateBitmaskItem(0, string.Format(StringTable.aca(1626747868), WlanHelpers.FormatYesNo(str[6]), WlanHelpers.FormatYesNo(str[5]), WlanHelpers.FormatYesNo(str[4])), string.Format(StringTable.aca(1626751876), Text573, str2, WlanHelpers.ToHexString(array3))),
							CreateBitmaskItem(0, string.Format(StringTable.aca(1626758324), WlanHelpers.FormatYesNo(str[7])), string.Format(StringTable.aca(1626751815), Text574, str3))
						},
						LengthVisibility = false,
						IENumberVisibility = false
					},
					CreateBytesItem(element.ItsData, StringTable.aca(1626755966))
				},
				LengthVisibility = true,
				IENumberVisibility = true
			};
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// Reached only after a logged exception. The error node built from the element keeps the
		// tree populated instead of leaving a gap.
		return CreateErrorElement(element, StringTable.aca(1626751671));
	}

	/// <summary>
	/// Dispatches an element by its first data byte, which serves as the extension id. Ids 35, 36,
	/// 38 and 39 go to their own builders with the id passed along. Every other id gets a generic
	/// node whose Details and Children both switch on the same id.
	/// </summary>
	public static TreeNodeViewModel CreateTaggedNode(WiFi_Model model, InformationElement element)
	{
		try
		{
			// Only the first byte of the payload is read, and it becomes an int from 0 to 255.
			int num = WlanHelpers.SliceBytes(element.ItsData, 0, 1)[0];
			if (num == 35)
			{
				return BuildHeCapabilityNode(model, element, num);
			}
			if (num == 36)
			{
				return BuildTreeNode(model, element, num);
			}
			if (num == 38)
			{
				return BuildElementNode(model, element, num);
			}
			if (num == 39)
			{
				return BuildElementNode2(model, element, num);
			}
			// This initial value is replaced in both branches below.
			string str = StringTable.aca(1626846310);
			// Known ids take their display name from ElementNames2. Unknown ids get a formatted
			// name that includes the number, so each id still gets a readable label.
			if (ElementNames2.ContainsKey(num))
			{
				str = ElementNames2[num];
			}
			else
			{
				str = string.Format(StringTable.aca(1626747426), num);
			}
			// The ID is idBase plus the extension id, so two generic nodes with the same extension
			// id share an ID.
			return new TreeNodeViewModel
			{
				ID = idBase + num,
				IENumber = element.ItsNumber,
				Length = element.ItsLength,
				Name = str,
				Details = FormatElementDetails(model, element, num),
				Children = CreateChildNodes(model, element, num),
				LengthVisibility = true,
				IENumberVisibility = true
			};
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// Any exception from the dispatched builders or the generic path ends here, and an error
		// node is returned instead.
		return CreateErrorElement(element, StringTable.aca(1626751671));
	}

	/// <summary>
	/// Builds the children of a generic extension node. Three fixed header rows come first, then
	/// rows specific to the id, then the raw bytes. The collection is passed by ref, so each
	/// appender can add rows to it or replace it.
	/// </summary>
	public static ObservableCollection<TreeNodeViewModel> CreateChildNodes(WiFi_Model model, InformationElement element, int extensionId)
	{
		ObservableCollection<TreeNodeViewModel> observableCollection = new ObservableCollection<TreeNodeViewModel>();
		try
		{
			observableCollection.Add(CreateNumberItem(element));
			// The extension id gets its own row beside the element number, followed by a length
			// row from CreateLengthMinusOneItem.
			observableCollection.Add(CreateIntItem(extensionId));
			observableCollection.Add(CreateLengthMinusOneItem(element));
			int num = extensionId;
			int num2 = num;
			// Ids 1 to 13 use AppendTagNItems, and 14, 32, 37 and 41 to 44 use their own readers.
			// Ids 38, 39 and 40 are listed but add nothing, and ids not listed also add nothing,
			// so those nodes keep only the header rows and the raw bytes.
			switch (num2)
			{
			case 1:
				AppendTag1Items(element, extensionId, ref observableCollection);
				break;
			case 2:
				AppendTag2Items(element, extensionId, ref observableCollection);
				break;
			case 3:
				AppendTag3Items(element, extensionId, ref observableCollection);
				break;
			case 4:
				AppendTag4Items(element, extensionId, ref observableCollection);
				break;
			case 5:
				AppendTag5Items(element, extensionId, ref observableCollection);
				break;
			case 6:
				AppendTag6Items(element, extensionId, ref observableCollection);
				break;
			case 7:
				AppendTag7Items(element, extensionId, ref observableCollection);
				break;
			case 8:
				AppendTag8Items(element, extensionId, ref observableCollection);
				break;
			case 9:
				AppendTag9Items(element, extensionId, ref observableCollection);
				break;
			case 10:
				AppendTag10Items(element, extensionId, ref observableCollection);
				break;
			case 11:
				AppendTag11Items(element, extensionId, ref observableCollection);
				break;
			case 12:
				AppendTag12Items(element, extensionId, ref observableCollection);
				break;
			case 13:
				AppendTag13Items(element, extensionId, ref observableCollection);
				break;
			case 14:
				AppendElementItems(element, extensionId, ref observableCollection);
				break;
			case 32:
				AppendElementEntries(element, extensionId, ref observableCollection);
				break;
			case 37:
				AppendElementDetails(element, extensionId, ref observableCollection);
				break;
			case 41:
				ReadElementDetail(element, extensionId, ref observableCollection);
				break;
			case 42:
				ReadElementSummary(element, extensionId, ref observableCollection);
				break;
			case 43:
				ReadElementValue(element, extensionId, ref observableCollection);
				break;
			case 44:
				ReadElementLabel(element, extensionId, ref observableCollection);
				break;
			case 38:
				break;
			case 39:
				break;
			case 40:
				break;
			}
			// The raw-bytes row is added after the switch, so it stays last whatever the
			// id-specific appender added.
			observableCollection.Add(CreateBytesItem(element.ItsData, StringTable.aca(1626755966)));
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// If an appender throws, the rows added before the failure are returned and the raw-bytes
		// row is missing.
		return observableCollection;
	}

	/// <summary>
	/// Chooses the Details text for a generic extension node using the same id split as
	/// CreateChildNodes. Ids 1 to 12 use DescribeTagN, 13 and 14 and 32, 37 and 41 to 44 use
	/// specific readers, and anything else shows the payload as hex.
	/// </summary>
	public static string FormatElementDetails(WiFi_Model model, InformationElement element, int extensionId)
	{
		try
		{
			int num = extensionId;
			int num2 = num;
			switch (num2)
			{
			case 1:
				return DescribeTag1(element, extensionId);
			case 2:
				return DescribeTag2(element, extensionId);
			case 3:
				return DescribeTag3(element, extensionId);
			case 4:
				return DescribeTag4(element, extensionId);
			case 5:
				return DescribeTag5(element, extensionId);
			case 6:
				return DescribeTag6(element, extensionId);
			case 7:
				return DescribeTag7(element, extensionId);
			case 8:
				return DescribeTag8(element, extensionId);
			case 9:
				return DescribeTag9(element, extensionId);
			case 10:
				return DescribeTag10(element, extensionId);
			case 11:
				return DescribeTag11(element, extensionId);
			case 12:
				return DescribeTag12(element, extensionId);
			case 13:
				return ReadElementText(element, extensionId);
			case 14:
				return ReadElementValue(element, extensionId);
			case 32:
				return ReadElementData(element, extensionId);
			case 37:
				return ReadElementData2(element, extensionId);
			case 41:
				return ReadElementDetailText(element, extensionId);
			case 42:
				return ReadElementSummaryText(element, extensionId);
			case 43:
				return ReadElementValueText(element, extensionId);
			case 44:
				return ReadElementLabelText(element, extensionId);
			// This default also covers ids 38, 39 and 40, which have no case here.
			default:
				return BytesToHexString(element.ItsData);
			}
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// Returned after a logged exception, so the node's Details is empty rather than the call
		// failing.
		return string.Empty;
	}

	/// <summary>
	/// Collects one line per stream for eight reader accessors, Stream1 to Stream8. A stream is
	/// skipped when its value equals StreamKind 3, and the remaining lines are joined into one
	/// string.
	/// </summary>
	public static string FormatCapabilitySummary(MediaTypes.MediaReader reader)
	{
		try
		{
			List<string> list = new List<string>();
			MediaTypes.StreamKind? num = reader.Stream1();
			// Comparing a nullable with a constant uses lifted equality, so this test is true for
			// any value other than 3.
			if (num != (MediaTypes.StreamKind)3)
			{
				List<string> list2 = list;
				string format = StringTable.aca(1626747406);
				string text = StringTable.aca(1626747422);
				Dictionary<int, string> text2 = IntTable757;
				num = reader.Stream1();
				// The stream kind, cast to int, is the key into IntTable757. A fixed substring is
				// removed from the looked-up text before it is formatted with that stream's label.
				// For example, a kind of 1 uses the text stored under key 1.
				list2.Add(string.Format(format, text, text2[(int)num.Value].Replace(StringTable.aca(1626747499), string.Empty)));
			}
			num = reader.Stream2();
			if (num != (MediaTypes.StreamKind)3)
			{
				List<string> list3 = list;
				string format2 = StringTable.aca(1626747406);
				string text3 = StringTable.aca(1626747509);
				Dictionary<int, string> text4 = IntTable757;
				num = reader.Stream2();
				list3.Add(string.Format(format2, text3, text4[(int)num.Value].Replace(StringTable.aca(1626747499), string.Empty)));
			}
			num = reader.Stream3();
			if (num != (MediaTypes.StreamKind)3)
			{
				List<string> list4 = list;
				string format3 = StringTable.aca(1626747406);
				string text5 = StringTable.aca(1626747470);
				Dictionary<int, string> text6 = IntTable757;
				num = reader.Stream3();
				list4.Add(string.Format(format3, text5, text6[(int)num.Value].Replace(StringTable.aca(1626747499), string.Empty)));
			}
			num = reader.Stream4();
			if (num != (MediaTypes.StreamKind)3)
			{
				List<string> list5 = list;
				string format4 = StringTable.aca(1626747406);
				string text7 = StringTable.aca(1626747483);
				Dictionary<int, string> text8 = IntTable757;
				num = reader.Stream4();
				list5.Add(string.Format(format4, text7, text8[(int)num.Value].Replace(StringTable.aca(1626747499), string.Empty)));
			}
			num = reader.Stream5();
			if (num != (MediaTypes.StreamKind)3)
			{
				List<string> list6 = list;
				string format5 = StringTable.aca(1626747406);
				string text9 = StringTable.aca(1626747476);
				Dictionary<int, string> text10 = IntTable757;
				num = reader.Stream5();
				list6.Add(string.Format(format5, text9, text10[(int)num.Value].Replace(StringTable.aca(1626747499), string.Empty)));
			}
			num = reader.Stream6();
			if (num != (MediaTypes.StreamKind)3)
			{
				List<string> list7 = list;
				string format6 = StringTable.aca(1626747406);
				string text11 = StringTable.aca(1626747553);
				Dictionary<int, string> text12 = IntTable757;
				num = reader.Stream6();
				list7.Add(string.Format(format6, text11, text12[(int)num.Value].Replace(StringTable.aca(1626747499), string.Empty)));
			}
			num = reader.Stream7();
			if (num != (MediaTypes.StreamKind)3)
			{
				List<string> list8 = list;
				string format7 = StringTable.aca(1626747406);
				string text13 = StringTable.aca(1626747578);
				Dictionary<int, string> text14 = IntTable757;
				num = reader.Stream7();
				list8.Add(string.Format(format7, text13, text14[(int)num.Value].Replace(StringTable.aca(1626747499), string.Empty)));
			}
			num = reader.Stream8();
			if (num != (MediaTypes.StreamKind)3)
			{
				List<string> list9 = list;
				string format8 = StringTable.aca(1626747406);
				string text15 = StringTable.aca(1626747575);
				Dictionary<int, string> text16 = IntTable757;
				num = reader.Stream8();
				list9.Add(string.Format(format8, text15, text16[(int)num.Value].Replace(StringTable.aca(1626747499), string.Empty)));
			}
			// Every line uses the same format string and differs only in its label and value. If
			// all eight streams equal 3, an empty list is joined.
			return JoinStrings(list);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// Returned only after a logged exception, including a key missing from IntTable757.
		return string.Empty;
	}

	public static string ReadBitsTag1(BitArray bits, int offset)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static void AppendTag1Items(InformationElement element, int extensionId, ref ObservableCollection<TreeNodeViewModel> items)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
	}

	/// <summary>
	/// DescribeTag1 gives the Details text for extension id 1 as the whole payload in hex, the same
	/// text as the default case of FormatElementDetails.
	/// </summary>
	public static string DescribeTag1(InformationElement element, int extensionId)
	{
		try
		{
			return BytesToHexString(element.ItsData);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static string ReadBitsTag2(BitArray bits, int offset)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static void AppendTag2Items(InformationElement element, int extensionId, ref ObservableCollection<TreeNodeViewModel> items)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
	}

	/// <summary>
	/// DescribeTag2 returns the full payload as hex, just as DescribeTag1 does.
	/// </summary>
	public static string DescribeTag2(InformationElement element, int extensionId)
	{
		try
		{
			return BytesToHexString(element.ItsData);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static string ReadBitsTag3(BitArray bits, int offset)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static void AppendTag3Items(InformationElement element, int extensionId, ref ObservableCollection<TreeNodeViewModel> items)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
	}

	/// <summary>
	/// DescribeTag3 shows the payload as hex, so its Details matches the default case exactly.
	/// </summary>
	public static string DescribeTag3(InformationElement element, int extensionId)
	{
		try
		{
			return BytesToHexString(element.ItsData);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static string ReadBitsTag4(BitArray bits, int offset)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static void AppendTag4Items(InformationElement element, int extensionId, ref ObservableCollection<TreeNodeViewModel> items)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
	}

	/// <summary>
	/// DescribeTag4 also returns BytesToHexString of the whole payload, without reading any bits.
	/// </summary>
	public static string DescribeTag4(InformationElement element, int extensionId)
	{
		try
		{
			return BytesToHexString(element.ItsData);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static string ReadBitsTag5(BitArray bits, int offset)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static void AppendTag5Items(InformationElement element, int extensionId, ref ObservableCollection<TreeNodeViewModel> items)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
	}

	/// <summary>
	/// DescribeTag5 gives hex text, with an empty string only after a logged exception.
	/// </summary>
	public static string DescribeTag5(InformationElement element, int extensionId)
	{
		try
		{
			return BytesToHexString(element.ItsData);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static string ReadBitsTag6(BitArray bits, int offset)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static void AppendTag6Items(InformationElement element, int extensionId, ref ObservableCollection<TreeNodeViewModel> items)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
	}

	/// <summary>
	/// DescribeTag6 uses the same hex rendering of ItsData as the other DescribeTag methods.
	/// </summary>
	public static string DescribeTag6(InformationElement element, int extensionId)
	{
		try
		{
			return BytesToHexString(element.ItsData);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static string ReadBitsTag7(BitArray bits, int offset)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static void AppendTag7Items(InformationElement element, int extensionId, ref ObservableCollection<TreeNodeViewModel> items)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
	}

	/// <summary>
	/// DescribeTag7 returns the payload as hex, unchanged whatever its length.
	/// </summary>
	public static string DescribeTag7(InformationElement element, int extensionId)
	{
		try
		{
			return BytesToHexString(element.ItsData);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static string ReadBitsTag8(BitArray bits, int offset)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static void AppendTag8Items(InformationElement element, int extensionId, ref ObservableCollection<TreeNodeViewModel> items)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
	}

	/// <summary>
	/// DescribeTag8 is one of the hex-only describers selected for ids 1 to 12.
	/// </summary>
	public static string DescribeTag8(InformationElement element, int extensionId)
	{
		try
		{
			return BytesToHexString(element.ItsData);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static string ReadBitsTag9(BitArray bits, int offset)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static void AppendTag9Items(InformationElement element, int extensionId, ref ObservableCollection<TreeNodeViewModel> items)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
	}

	/// <summary>
	/// DescribeTag9 returns the hex string of element.ItsData.
	/// </summary>
	public static string DescribeTag9(InformationElement element, int extensionId)
	{
		try
		{
			return BytesToHexString(element.ItsData);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static string ReadBitsTag10(BitArray bits, int offset)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static void AppendTag10Items(InformationElement element, int extensionId, ref ObservableCollection<TreeNodeViewModel> items)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
	}

	/// <summary>
	/// DescribeTag10 shows the whole payload in hex.
	/// </summary>
	public static string DescribeTag10(InformationElement element, int extensionId)
	{
		try
		{
			return BytesToHexString(element.ItsData);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static string ReadBitsTag11(BitArray bits, int offset)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static void AppendTag11Items(InformationElement element, int extensionId, ref ObservableCollection<TreeNodeViewModel> items)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
	}

	/// <summary>
	/// DescribeTag11 returns hex, the same as the default case of the switch.
	/// </summary>
	public static string DescribeTag11(InformationElement element, int extensionId)
	{
		try
		{
			return BytesToHexString(element.ItsData);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static string ReadBitsTag12(BitArray bits, int offset)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static void AppendTag12Items(InformationElement element, int extensionId, ref ObservableCollection<TreeNodeViewModel> items)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
	}

	/// <summary>
	/// DescribeTag12 is the last of the hex-only describers. Ids 13 and up are routed to other
	/// readers in FormatElementDetails.
	/// </summary>
	public static string DescribeTag12(InformationElement element, int extensionId)
	{
		try
		{
			return BytesToHexString(element.ItsData);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static string ReadBitsTag13(BitArray bits, int offset)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	public static void AppendTag13Items(InformationElement element, int extensionId, ref ObservableCollection<TreeNodeViewModel> items)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
	}
}
