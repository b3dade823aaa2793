/*
 * Turns the bit fields of a captured packet's Radio_Tap_Header into nested TreeNodeViewModel nodes
 * for display. Each builder reads its field's Bits collection by absolute position. It renders
 * single bits and multi-bit runs as bitmask rows through CreateBitmaskItem and labels each row
 * from a name table indexed by that same position. The row value is a lookup label keyed by the
 * bit, the hex of a WlanHelpers.BitsToBytes run, or a value name picked by the extracted byte.
 * BuildFieldList walks the packet's presentFlags in order and hands each entry to BuildPresentNode
 * with a running number that sets its name and ID. Every builder catches and logs its own
 * exceptions and then returns an empty node, or the collection built so far, instead of throwing.
 */
using System;
using System.Collections.ObjectModel;
using Spectrum.Views;
using WinFi;

public static partial class ElementTreeBuilder
{
	/// <summary>
	/// Builds six child groups from a bit field read up to position 95: positions 0-15, 16-31,
	/// 32-47, 48-63, 64-79 and 80-95, added in that order. fields.Bits must index at least up to
	/// 95. A shorter collection throws inside the try, so the caller gets an empty node rather than
	/// a partial tree.
	/// </summary>
	private static TreeNodeViewModel BuildExtendedNode(WinFi.Shared.PCAP.Elements.Radio_Tap_Header.ExtendedFields fields)
	{
		// Stays the empty default unless every group builds. It is replaced only near the end,
		// after the last group is added, so any failed lookup leaves the caller with this blank
		// node.
		TreeNodeViewModel node = new TreeNodeViewModel();
		// Everything below sits in one try block, so an out-of-range bit position, a missing table
		// entry or a failing string lookup abandons the whole node, not just one row.
		try
		{
			// These arrays are extracted once for the value-name lookups below, which index their
			// tables by the first byte of each run. For example, bytes68 covers positions 68-69,
			// so ExtraValueNamesB needs an entry for every value those two bits can produce in
			// that byte.
			byte[] bytes80 = WlanHelpers.BitsToBytes(fields.Bits, 80, 4);
			byte[] bytes64 = WlanHelpers.BitsToBytes(fields.Bits, 64, 4);
			byte[] bytes68 = WlanHelpers.BitsToBytes(fields.Bits, 68, 2);
			byte[] bytes70 = WlanHelpers.BitsToBytes(fields.Bits, 70, 2);
			byte[] bytes72 = WlanHelpers.BitsToBytes(fields.Bits, 72, 3);
			// A one-position run, so its first byte can take only two distinct values, and
			// ExtraValueNamesE must have entries for both.
			byte[] bytes45 = WlanHelpers.BitsToBytes(fields.Bits, 45, 1);
			// Positions 0-1 are read as one two-bit value, used to pick the ExtraValueNamesF name
			// in the first group.
			byte[] bytes0 = WlanHelpers.BitsToBytes(fields.Bits, 0, 2);
			// This parent node gets its Children only after all six groups have been collected in
			// children below.
			TreeNodeViewModel extendedNode = new TreeNodeViewModel
			{
				ID = ElementTreeBuilder.BaseId2 + 30,
				Name = StringTable.Get(1626790496),
				Details = string.Empty
			};
			// Groups are appended in ascending bit order, so the display order of groups matches
			// position order.
			ObservableCollection<TreeNodeViewModel> children = new ObservableCollection<TreeNodeViewModel>();
			// First group, positions 0-15. Positions 1 and 0 share one row and are passed highest
			// first, so the format string lists them left to right as in a bitmask diagram. That
			// row's value is the ExtraValueNamesF name plus the hex of the same two positions.
			// Positions 2-15 each get a single row. Its label comes from FirstGroupNames at the
			// same index and its value from LookupTables.BoolLabels keyed by the bit.
			children.Add(new TreeNodeViewModel
			{
				ID = ElementTreeBuilder.BaseId2 + 31,
				Name = StringTable.Get(1626755423),
				Details = string.Empty,
				Children = new ObservableCollection<TreeNodeViewModel>
				{
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755503), WlanHelpers.FormatYesNo(fields.Bits[1]), WlanHelpers.FormatYesNo(fields.Bits[0])), ElementTreeBuilder.FirstGroupNames[0] + StringTable.Get(1626857088) + string.Format(StringTable.Get(1626755666), ElementTreeBuilder.ExtraValueNamesF[bytes0[0]], WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 0, 2)))),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755998), WlanHelpers.FormatYesNo(fields.Bits[2])), ElementTreeBuilder.FirstGroupNames[2] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[2]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756090), WlanHelpers.FormatYesNo(fields.Bits[3])), ElementTreeBuilder.FirstGroupNames[3] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[3]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756038), WlanHelpers.FormatYesNo(fields.Bits[4])), ElementTreeBuilder.FirstGroupNames[4] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[4]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755618), WlanHelpers.FormatYesNo(fields.Bits[5])), ElementTreeBuilder.FirstGroupNames[5] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[5]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755598), WlanHelpers.FormatYesNo(fields.Bits[6])), ElementTreeBuilder.FirstGroupNames[6] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[6]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755690), WlanHelpers.FormatYesNo(fields.Bits[7])), ElementTreeBuilder.FirstGroupNames[7] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[7]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755702), WlanHelpers.FormatYesNo(fields.Bits[8])), ElementTreeBuilder.FirstGroupNames[8] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[8]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755469), WlanHelpers.FormatYesNo(fields.Bits[9])), ElementTreeBuilder.FirstGroupNames[9] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[9]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755561), WlanHelpers.FormatYesNo(fields.Bits[10])), ElementTreeBuilder.FirstGroupNames[10] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[10]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755573), WlanHelpers.FormatYesNo(fields.Bits[11])), ElementTreeBuilder.FirstGroupNames[11] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[11]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755537), WlanHelpers.FormatYesNo(fields.Bits[12])), ElementTreeBuilder.FirstGroupNames[12] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[12]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755133), WlanHelpers.FormatYesNo(fields.Bits[13])), ElementTreeBuilder.FirstGroupNames[13] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[13]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755097), WlanHelpers.FormatYesNo(fields.Bits[14])), ElementTreeBuilder.FirstGroupNames[14] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[14]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755173), WlanHelpers.FormatYesNo(fields.Bits[15])), ElementTreeBuilder.FirstGroupNames[15] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[15]])
				},
				IENumberVisibility = false,
				LengthVisibility = false
			});
			// Second group, positions 16-31. Its labels come from IntTable014 by absolute
			// position, so that table needs entries at 16-24, 30 and 31. Index 24 labels the whole
			// 24-29 run.
			TreeNodeViewModel group = new TreeNodeViewModel();
			group.ID = ElementTreeBuilder.BaseId2 + 31;
			group.Name = StringTable.Get(1626755137);
			group.Details = string.Empty;
			// Position 16 takes its value text from BitLabels, position 31 from BoolValueNames,
			// and the remaining single positions from BoolLabels. Positions 24-29 form one six-bit
			// row whose format arguments run from 29 down to 24 and whose value is the hex of
			// those six positions.
			group.Children = new ObservableCollection<TreeNodeViewModel>
			{
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755926), WlanHelpers.FormatYesNo(fields.Bits[16])), ElementTreeBuilder.IntTable014[16] + StringTable.Get(1626857088) + LookupTables.BitLabels[fields.Bits[16]]),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756018), WlanHelpers.FormatYesNo(fields.Bits[17])), ElementTreeBuilder.IntTable014[17] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[17]]),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755998), WlanHelpers.FormatYesNo(fields.Bits[18])), ElementTreeBuilder.IntTable014[18] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[18]]),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756090), WlanHelpers.FormatYesNo(fields.Bits[19])), ElementTreeBuilder.IntTable014[19] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[19]]),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756038), WlanHelpers.FormatYesNo(fields.Bits[20])), ElementTreeBuilder.IntTable014[20] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[20]]),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755618), WlanHelpers.FormatYesNo(fields.Bits[21])), ElementTreeBuilder.IntTable014[21] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[21]]),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755598), WlanHelpers.FormatYesNo(fields.Bits[22])), ElementTreeBuilder.IntTable014[22] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[22]]),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755690), WlanHelpers.FormatYesNo(fields.Bits[23])), ElementTreeBuilder.IntTable014[23] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[23]]),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755153), new object[]
				{
					WlanHelpers.FormatYesNo(fields.Bits[29]),
					WlanHelpers.FormatYesNo(fields.Bits[28]),
					WlanHelpers.FormatYesNo(fields.Bits[27]),
					WlanHelpers.FormatYesNo(fields.Bits[26]),
					WlanHelpers.FormatYesNo(fields.Bits[25]),
					WlanHelpers.FormatYesNo(fields.Bits[24])
				}), ElementTreeBuilder.IntTable014[24] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 24, 6))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755097), WlanHelpers.FormatYesNo(fields.Bits[30])), ElementTreeBuilder.IntTable014[30] + StringTable.Get(1626857088) + LookupTables.BoolLabels[fields.Bits[30]]),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755173), WlanHelpers.FormatYesNo(fields.Bits[31])), ElementTreeBuilder.IntTable014[31] + StringTable.Get(1626857088) + ElementTreeBuilder.BoolValueNames[fields.Bits[31]])
			};
			// Both the IE number and length columns are hidden on this group, as on the parent and
			// every other group node built here.
			group.IENumberVisibility = false;
			group.LengthVisibility = false;
			children.Add(group);
			// The variable is reused for the next group. The previous group is already held by
			// children, so reassigning it does not remove or change that group.
			group = new TreeNodeViewModel();
			group.ID = ElementTreeBuilder.BaseId2 + 32;
			group.Name = StringTable.Get(1626755255);
			group.Details = string.Empty;
			// Third group, positions 32-47, labelled from IntTable015 by starting position. Unlike
			// the first two groups, single positions show the hex of their one-position run
			// instead of a bool label. Position 45 also puts the ExtraValueNamesE name chosen by
			// bytes45 in front of its hex. The multi-bit runs are 32-37 (six positions, listed 37
			// down to 32) and 40-43 (four positions).
			group.Children = new ObservableCollection<TreeNodeViewModel>
			{
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755207), new object[]
				{
					WlanHelpers.FormatYesNo(fields.Bits[37]),
					WlanHelpers.FormatYesNo(fields.Bits[36]),
					WlanHelpers.FormatYesNo(fields.Bits[35]),
					WlanHelpers.FormatYesNo(fields.Bits[34]),
					WlanHelpers.FormatYesNo(fields.Bits[33]),
					WlanHelpers.FormatYesNo(fields.Bits[32])
				}), ElementTreeBuilder.IntTable015[32] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 32, 6))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755598), WlanHelpers.FormatYesNo(fields.Bits[38])), ElementTreeBuilder.IntTable015[38] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 38, 1))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755690), WlanHelpers.FormatYesNo(fields.Bits[39])), ElementTreeBuilder.IntTable015[39] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 39, 1))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755325), new object[]
				{
					WlanHelpers.FormatYesNo(fields.Bits[43]),
					WlanHelpers.FormatYesNo(fields.Bits[42]),
					WlanHelpers.FormatYesNo(fields.Bits[41]),
					WlanHelpers.FormatYesNo(fields.Bits[40])
				}), ElementTreeBuilder.IntTable015[40] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 40, 4))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755537), WlanHelpers.FormatYesNo(fields.Bits[44])), ElementTreeBuilder.IntTable015[44] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 44, 1))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755133), WlanHelpers.FormatYesNo(fields.Bits[45])), ElementTreeBuilder.IntTable015[45] + StringTable.Get(1626857088) + string.Format(StringTable.Get(1626755666), ElementTreeBuilder.ExtraValueNamesE[bytes45[0]], WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 45, 1)))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755097), WlanHelpers.FormatYesNo(fields.Bits[46])), ElementTreeBuilder.IntTable015[46] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 46, 1))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755173), WlanHelpers.FormatYesNo(fields.Bits[47])), ElementTreeBuilder.IntTable015[47] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 47, 1)))
			};
			group.IENumberVisibility = false;
			group.LengthVisibility = false;
			children.Add(group);
			// Fourth group, which has only two rows and no single-position rows.
			group = new TreeNodeViewModel();
			group.ID = ElementTreeBuilder.BaseId2 + 33;
			group.Name = StringTable.Get(1626755295);
			group.Details = string.Empty;
			// A four-position run 48-51 and a twelve-position run 52-63, both shown as hex.
			// FourthGroupNames is indexed by each run's starting position, so that table needs
			// entries at 48 and 52.
			group.Children = new ObservableCollection<TreeNodeViewModel>
			{
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756911), new object[]
				{
					WlanHelpers.FormatYesNo(fields.Bits[51]),
					WlanHelpers.FormatYesNo(fields.Bits[50]),
					WlanHelpers.FormatYesNo(fields.Bits[49]),
					WlanHelpers.FormatYesNo(fields.Bits[48])
				}), ElementTreeBuilder.FourthGroupNames[48] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 48, 4))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756865), new object[]
				{
					WlanHelpers.FormatYesNo(fields.Bits[63]),
					WlanHelpers.FormatYesNo(fields.Bits[62]),
					WlanHelpers.FormatYesNo(fields.Bits[61]),
					WlanHelpers.FormatYesNo(fields.Bits[60]),
					WlanHelpers.FormatYesNo(fields.Bits[59]),
					WlanHelpers.FormatYesNo(fields.Bits[58]),
					WlanHelpers.FormatYesNo(fields.Bits[57]),
					WlanHelpers.FormatYesNo(fields.Bits[56]),
					WlanHelpers.FormatYesNo(fields.Bits[55]),
					WlanHelpers.FormatYesNo(fields.Bits[54]),
					WlanHelpers.FormatYesNo(fields.Bits[53]),
					WlanHelpers.FormatYesNo(fields.Bits[52])
				}), ElementTreeBuilder.FourthGroupNames[52] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 52, 12)))
			};
			group.IENumberVisibility = false;
			group.LengthVisibility = false;
			children.Add(group);
			// Fifth group, positions 64-79.
			group = new TreeNodeViewModel();
			group.ID = ElementTreeBuilder.BaseId2 + 34;
			group.Name = StringTable.Get(1626756981);
			group.Details = string.Empty;
			// Labels come from FifthGroupNames by starting position. The runs 64-67, 68-69, 70-71
			// and 72-74 each show a value name picked by the matching precomputed byte
			// (ExtraValueNamesA with bytes64, B with bytes68, C with bytes70, D with bytes72),
			// followed by their hex. Positions 75, 76-77, 78 and 79 show hex only.
			group.Children = new ObservableCollection<TreeNodeViewModel>
			{
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756911), new object[]
				{
					WlanHelpers.FormatYesNo(fields.Bits[67]),
					WlanHelpers.FormatYesNo(fields.Bits[66]),
					WlanHelpers.FormatYesNo(fields.Bits[65]),
					WlanHelpers.FormatYesNo(fields.Bits[64])
				}), ElementTreeBuilder.FifthGroupNames[64] + StringTable.Get(1626857088) + string.Format(StringTable.Get(1626755666), ElementTreeBuilder.ExtraValueNamesA[bytes64[0]], WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 64, 4)))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756933), WlanHelpers.FormatYesNo(fields.Bits[69]), WlanHelpers.FormatYesNo(fields.Bits[68])), ElementTreeBuilder.FifthGroupNames[68] + StringTable.Get(1626857088) + string.Format(StringTable.Get(1626755666), ElementTreeBuilder.ExtraValueNamesB[bytes68[0]], WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 68, 2)))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757027), WlanHelpers.FormatYesNo(fields.Bits[71]), WlanHelpers.FormatYesNo(fields.Bits[70])), ElementTreeBuilder.FifthGroupNames[70] + StringTable.Get(1626857088) + string.Format(StringTable.Get(1626755666), ElementTreeBuilder.ExtraValueNamesC[bytes70[0]], WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 70, 2)))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756993), WlanHelpers.FormatYesNo(fields.Bits[74]), WlanHelpers.FormatYesNo(fields.Bits[73]), WlanHelpers.FormatYesNo(fields.Bits[72])), ElementTreeBuilder.FifthGroupNames[72] + StringTable.Get(1626857088) + string.Format(StringTable.Get(1626755666), ElementTreeBuilder.ExtraValueNamesD[bytes72[0]], WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 72, 3)))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755573), WlanHelpers.FormatYesNo(fields.Bits[75])), ElementTreeBuilder.FifthGroupNames[75] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 75, 1))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757089), WlanHelpers.FormatYesNo(fields.Bits[77]), WlanHelpers.FormatYesNo(fields.Bits[76])), ElementTreeBuilder.FifthGroupNames[76] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 76, 2))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755097), WlanHelpers.FormatYesNo(fields.Bits[78])), ElementTreeBuilder.FifthGroupNames[78] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 78, 1))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755173), WlanHelpers.FormatYesNo(fields.Bits[79])), ElementTreeBuilder.FifthGroupNames[79] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 79, 1)))
			};
			group.IENumberVisibility = false;
			group.LengthVisibility = false;
			children.Add(group);
			// Sixth group, positions 80-95. This group contains the highest positions the method
			// reads.
			group = new TreeNodeViewModel();
			group.ID = ElementTreeBuilder.BaseId2 + 35;
			group.Name = StringTable.Get(1626757071);
			group.Details = string.Empty;
			// Labels come from IntTable018 by starting position. Run 80-83 picks its name from
			// IntTable020 with bytes80 and then shows its hex. Positions 84, 85-87, 88-94 (seven
			// positions, listed 94 down to 88) and 95 show hex only.
			group.Children = new ObservableCollection<TreeNodeViewModel>
			{
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756911), new object[]
				{
					WlanHelpers.FormatYesNo(fields.Bits[83]),
					WlanHelpers.FormatYesNo(fields.Bits[82]),
					WlanHelpers.FormatYesNo(fields.Bits[81]),
					WlanHelpers.FormatYesNo(fields.Bits[80])
				}), ElementTreeBuilder.IntTable018[80] + StringTable.Get(1626857088) + string.Format(StringTable.Get(1626755666), ElementTreeBuilder.IntTable020[bytes80[0]], WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 80, 4)))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756038), WlanHelpers.FormatYesNo(fields.Bits[84])), ElementTreeBuilder.IntTable018[84] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 84, 1))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757087), WlanHelpers.FormatYesNo(fields.Bits[87]), WlanHelpers.FormatYesNo(fields.Bits[86]), WlanHelpers.FormatYesNo(fields.Bits[85])), ElementTreeBuilder.IntTable018[85] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 85, 3))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756671), new object[]
				{
					WlanHelpers.FormatYesNo(fields.Bits[94]),
					WlanHelpers.FormatYesNo(fields.Bits[93]),
					WlanHelpers.FormatYesNo(fields.Bits[92]),
					WlanHelpers.FormatYesNo(fields.Bits[91]),
					WlanHelpers.FormatYesNo(fields.Bits[90]),
					WlanHelpers.FormatYesNo(fields.Bits[89]),
					WlanHelpers.FormatYesNo(fields.Bits[88])
				}), ElementTreeBuilder.IntTable018[88] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 88, 7))),
				ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755173), WlanHelpers.FormatYesNo(fields.Bits[95])), ElementTreeBuilder.IntTable018[95] + StringTable.Get(1626857088) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 95, 1)))
			};
			group.IENumberVisibility = false;
			group.LengthVisibility = false;
			children.Add(group);
			// Children is attached once all six groups are in place, so the parent's list is
			// complete when assigned.
			extendedNode.Children = children;
			extendedNode.LengthVisibility = false;
			extendedNode.IENumberVisibility = false;
			// This line is reached only when no step above threw, and it is the single point where
			// the built tree replaces the empty default.
			node = extendedNode;
		}
		catch (Exception ex)
		{
			// Logs the exception under LogSource with the caller's name and then swallows it. The
			// method still returns, with node left as the empty default from the top.
			Spectrum.Views.WinFiApp.LogException(ElementTreeBuilder.LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return node;
	}

	/// <summary>
	/// Builds a two-branch node from a bit field read up to position 31. Positions 0 and 1 are
	/// flags. When set, they add names to the first branch's summary and numbers to the second
	/// branch's summary, read from positions 16-19 (num3) and 20-31 (num4). Both summaries are also
	/// joined into the parent's Details.
	/// </summary>
	private static TreeNodeViewModel BuildHtNode(WinFi.Shared.PCAP.Elements.Radio_Tap_Header.HtFields fields)
	{
		// Returned unchanged if anything below throws, because the real node is assigned in one
		// expression only after every value is computed.
		TreeNodeViewModel node = new TreeNodeViewModel();
		try
		{
			// These flags are read first because both summary strings below depend on them.
			bool bit0 = fields.Bits[0];
			bool bit1 = fields.Bits[1];
			// num3 holds the four positions 16-19 packed into one value by
			// WlanHelpers.BitsToFirstByte.
			int num3 = WlanHelpers.BitsToFirstByte(fields.Bits, 16, 4);
			// num4 holds positions 20-31 packed into bytes, with the first two bytes read as an
			// unsigned 16-bit value in the platform's byte order by BitConverter.ToUInt16. If
			// fewer than two bytes come back, this throws and the method returns the empty node.
			int num4 = BitConverter.ToUInt16(WlanHelpers.BitsToBytes(fields.Bits, 20, 12), 0);
			// Collects names for the set flags. With neither flag set, text stays empty. With one
			// set, it holds that name alone. With both set, it holds the bit 0 name, the separator
			// string, then the bit 1 name.
			string text = string.Empty;
			if (bit0)
			{
				text = StringTable.Get(1626756631);
			}
			if (bit1)
			{
				// The separator is added only when text already holds something, so a lone bit 1
				// name gets no leading separator.
				if (text != string.Empty)
				{
					text += StringTable.Get(1626762507);
				}
				text += StringTable.Get(1626756710);
			}
			// Mirrors text, but bit 0 contributes num3 and bit 1 contributes num4, each inserted
			// by its own format string and joined the same way. For example, with only bit 1 set
			// and num4 = 300, text2 holds just the formatted 300.
			string text2 = string.Empty;
			if (bit0)
			{
				text2 = string.Format(StringTable.Get(1626756683), num3);
			}
			if (bit1)
			{
				if (text2 != string.Empty)
				{
					text2 += StringTable.Get(1626762507);
				}
				text2 += string.Format(StringTable.Get(1626756699), num4);
			}
			// The parent's Details passes text, the separator and text2 to one three-argument
			// format, so the separator is supplied even when one or both summaries are empty.
			node = new TreeNodeViewModel
			{
				ID = ElementTreeBuilder.BaseId2 + 22,
				Name = StringTable.Get(1626790563),
				Details = string.Format(StringTable.Get(1626756781), text, StringTable.Get(1626762507), text2),
				Children = new ObservableCollection<TreeNodeViewModel>
				{
					new TreeNodeViewModel
					{
						// The first branch lists the two flag rows, then positions 2-15 as one
						// fourteen-position row passed from 15 down to 2 with its hex value. The
						// second branch shows the 16-19 run with num3 and the 20-31 run with num4.
						// Those two rows always print the decimal values whether or not bit 0 or
						// bit 1 is set; only the summaries depend on the flags.
						ID = ElementTreeBuilder.BaseId2 + 23,
						Name = StringTable.Get(1626756797),
						Details = text,
						Children = new ObservableCollection<TreeNodeViewModel>
						{
							ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755926), WlanHelpers.FormatYesNo(fields.Bits[0])), StringTable.Get(1626756744) + LookupTables.BitLabels[fields.Bits[0]]),
							ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756018), WlanHelpers.FormatYesNo(fields.Bits[1])), StringTable.Get(1626756765) + LookupTables.BitLabels[fields.Bits[1]]),
							ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756832), new object[]
							{
								WlanHelpers.FormatYesNo(fields.Bits[15]),
								WlanHelpers.FormatYesNo(fields.Bits[14]),
								WlanHelpers.FormatYesNo(fields.Bits[13]),
								WlanHelpers.FormatYesNo(fields.Bits[12]),
								WlanHelpers.FormatYesNo(fields.Bits[11]),
								WlanHelpers.FormatYesNo(fields.Bits[10]),
								WlanHelpers.FormatYesNo(fields.Bits[9]),
								WlanHelpers.FormatYesNo(fields.Bits[8]),
								WlanHelpers.FormatYesNo(fields.Bits[7]),
								WlanHelpers.FormatYesNo(fields.Bits[6]),
								WlanHelpers.FormatYesNo(fields.Bits[5]),
								WlanHelpers.FormatYesNo(fields.Bits[4]),
								WlanHelpers.FormatYesNo(fields.Bits[3]),
								WlanHelpers.FormatYesNo(fields.Bits[2])
							}), StringTable.Get(1626756394) + WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(fields.Bits, 2, 14)))
						},
						LengthVisibility = false,
						IENumberVisibility = false
					},
					new TreeNodeViewModel
					{
						ID = ElementTreeBuilder.BaseId2 + 24,
						Name = StringTable.Get(1626756413),
						Details = text2,
						Children = new ObservableCollection<TreeNodeViewModel>
						{
							ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756911), new object[]
							{
								WlanHelpers.FormatYesNo(fields.Bits[19]),
								WlanHelpers.FormatYesNo(fields.Bits[18]),
								WlanHelpers.FormatYesNo(fields.Bits[17]),
								WlanHelpers.FormatYesNo(fields.Bits[16])
							}), StringTable.Get(1626756360) + num3.ToString()),
							ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756865), new object[]
							{
								WlanHelpers.FormatYesNo(fields.Bits[31]),
								WlanHelpers.FormatYesNo(fields.Bits[30]),
								WlanHelpers.FormatYesNo(fields.Bits[29]),
								WlanHelpers.FormatYesNo(fields.Bits[28]),
								WlanHelpers.FormatYesNo(fields.Bits[27]),
								WlanHelpers.FormatYesNo(fields.Bits[26]),
								WlanHelpers.FormatYesNo(fields.Bits[25]),
								WlanHelpers.FormatYesNo(fields.Bits[24]),
								WlanHelpers.FormatYesNo(fields.Bits[23]),
								WlanHelpers.FormatYesNo(fields.Bits[22]),
								WlanHelpers.FormatYesNo(fields.Bits[21]),
								WlanHelpers.FormatYesNo(fields.Bits[20])
							}), StringTable.Get(1626756359) + num4.ToString())
						},
						LengthVisibility = false,
						IENumberVisibility = false
					}
				},
				LengthVisibility = false,
				IENumberVisibility = false
			};
		}
		catch (Exception ex)
		{
			// Logs and swallows the failure, leaving node as the empty default created at the top.
			Spectrum.Views.WinFiApp.LogException(ElementTreeBuilder.LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// The caller always gets a node back from this method, never an exception.
		return node;
	}

	/// <summary>
	/// Builds a node whose Details and first child both show field.GetValue(), followed by a
	/// subgroup of seven single-position rows for positions 0-6. Each row is labelled from
	/// IntTable012 at the same index and valued by BitLabels keyed by the bit. field.Bits must
	/// index at least up to position 6.
	/// </summary>
	private static TreeNodeViewModel BuildTimestampNode(WinFi.Shared.PCAP.Elements.Radio_Tap_Header.AmpduField field)
	{
		TreeNodeViewModel node = new TreeNodeViewModel();
		try
		{
			WlanHelpers.ToHexString(field.Bytes);
			// Details wraps GetValue in a format string, while the first child shows its plain
			// ToString, so the same number appears in two forms.
			node = new TreeNodeViewModel
			{
				ID = ElementTreeBuilder.BaseId2 + 20,
				Name = StringTable.Get(1626790432),
				Details = string.Format(StringTable.Get(1626756372), field.GetValue()),
				Children = new ObservableCollection<TreeNodeViewModel>
				{
					ElementTreeBuilder.CreateItem(0, StringTable.Get(1626756470), field.GetValue().ToString()),
					new TreeNodeViewModel
					{
						ID = ElementTreeBuilder.BaseId2 + 21,
						Name = StringTable.Get(1626756436),
						Details = string.Empty,
						Children = new ObservableCollection<TreeNodeViewModel>
						{
							ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755926), WlanHelpers.FormatYesNo(field.Bits[0])), ElementTreeBuilder.IntTable012[0] + StringTable.Get(1626857088) + LookupTables.BitLabels[field.Bits[0]]),
							ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756018), WlanHelpers.FormatYesNo(field.Bits[1])), ElementTreeBuilder.IntTable012[1] + StringTable.Get(1626857088) + LookupTables.BitLabels[field.Bits[1]]),
							ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755998), WlanHelpers.FormatYesNo(field.Bits[2])), ElementTreeBuilder.IntTable012[2] + StringTable.Get(1626857088) + LookupTables.BitLabels[field.Bits[2]]),
							ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756090), WlanHelpers.FormatYesNo(field.Bits[3])), ElementTreeBuilder.IntTable012[3] + StringTable.Get(1626857088) + LookupTables.BitLabels[field.Bits[3]]),
							ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756038), WlanHelpers.FormatYesNo(field.Bits[4])), ElementTreeBuilder.IntTable012[4] + StringTable.Get(1626857088) + LookupTables.BitLabels[field.Bits[4]]),
							ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755598), WlanHelpers.FormatYesNo(field.Bits[5])), ElementTreeBuilder.IntTable012[5] + StringTable.Get(1626857088) + LookupTables.BitLabels[field.Bits[5]]),
							ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755690), WlanHelpers.FormatYesNo(field.Bits[6])), ElementTreeBuilder.IntTable012[6] + StringTable.Get(1626857088) + LookupTables.BitLabels[field.Bits[6]])
						},
						LengthVisibility = false,
						IENumberVisibility = false
					}
				},
				LengthVisibility = false,
				IENumberVisibility = false
			};
		}
		catch (Exception ex)
		{
			// Logs and swallows the failure, leaving node as the empty default created at the top.
			Spectrum.Views.WinFiApp.LogException(ElementTreeBuilder.LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		return node;
	}

	/// <summary>
	/// Collects one node per entry of the packet's presentFlags, in their stored order.
	/// </summary>
	private static ObservableCollection<TreeNodeViewModel> BuildFieldList(WiFi_Model model)
	{
		// Any nodes added before an exception in the loop itself stay in this collection and are
		// returned. A missing Packet or header yields an empty collection.
		ObservableCollection<TreeNodeViewModel> observableCollection = new ObservableCollection<TreeNodeViewModel>();
		try
		{
			// A running 1-based counter. It fills the numbered name format and offsets the ID, so
			// the first entry gets ID BaseId + 6, the second BaseId + 7, and so on.
			int num = 1;
			foreach (WinFi.Shared.PCAP.Elements.Radio_Tap_Header.PresentField presentField in model.Packet.radio_tap_header.presentFlags)
			{
				// BuildPresentNode catches its own failures, so a bad entry becomes an empty node
				// here without stopping the loop or shifting later numbers.
				observableCollection.Add(ElementTreeBuilder.BuildPresentNode(presentField, string.Format(StringTable.Get(1626756537), num), ElementTreeBuilder.BaseId + 5 + num));
				num++;
			}
		}
		catch (Exception ex)
		{
			// Logs and swallows the failure, so the caller receives whatever was collected up to
			// that point.
			Spectrum.Views.WinFiApp.LogException(ElementTreeBuilder.LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// Never null. The collection is empty when there are no entries or when the loop failed
		// before its first add.
		return observableCollection;
	}

	/// <summary>
	/// Builds one node for a flag word read up to position 31. Its Details joins the hex of
	/// field.Bytes and the IntTable008 names that CollectSetNames gathers from the set bits, called
	/// with the arguments 0 and 28. The children list positions 0-14, 18-25 and 27-31 with one row
	/// each; positions 15, 16, 17 and 26 get no row.
	/// </summary>
	private static TreeNodeViewModel BuildPresentNode(WinFi.Shared.PCAP.Elements.Radio_Tap_Header.PresentField field, string name, int id)
	{
		// Returned as-is if building the node throws.
		TreeNodeViewModel result = new TreeNodeViewModel();
		try
		{
			// The ID and name come from the caller, so numbering is decided entirely in
			// BuildFieldList. Value text comes from PresentLabels keyed by the bit, except
			// position 28, which uses BoolToText, and positions 29 and 30, which use BitLabels.
			// IntTable008 must have entries at every listed position.
			result = new TreeNodeViewModel
			{
				ID = id,
				Name = name,
				Details = string.Format(StringTable.Get(1626756781), WlanHelpers.ToHexString(field.Bytes), StringTable.Get(1626762507), ElementTreeBuilder.CollectSetNames(ElementTreeBuilder.IntTable008, field.Bits, 0, 28)),
				Children = new ObservableCollection<TreeNodeViewModel>
				{
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756481), WlanHelpers.FormatYesNo(field.Bits[0])), ElementTreeBuilder.IntTable008[0] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[0]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756593), WlanHelpers.FormatYesNo(field.Bits[1])), ElementTreeBuilder.IntTable008[1] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[1]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756129), WlanHelpers.FormatYesNo(field.Bits[2])), ElementTreeBuilder.IntTable008[2] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[2]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756113), WlanHelpers.FormatYesNo(field.Bits[3])), ElementTreeBuilder.IntTable008[3] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[3]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756161), WlanHelpers.FormatYesNo(field.Bits[4])), ElementTreeBuilder.IntTable008[4] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[4]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756273), WlanHelpers.FormatYesNo(field.Bits[5])), ElementTreeBuilder.IntTable008[5] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[5]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756321), WlanHelpers.FormatYesNo(field.Bits[6])), ElementTreeBuilder.IntTable008[6] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[6]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756305), WlanHelpers.FormatYesNo(field.Bits[7])), ElementTreeBuilder.IntTable008[7] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[7]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757889), WlanHelpers.FormatYesNo(field.Bits[8])), ElementTreeBuilder.IntTable008[8] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[8]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626758001), WlanHelpers.FormatYesNo(field.Bits[9])), ElementTreeBuilder.IntTable008[9] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[9]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626758049), WlanHelpers.FormatYesNo(field.Bits[10])), ElementTreeBuilder.IntTable008[10] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[10]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626758033), WlanHelpers.FormatYesNo(field.Bits[11])), ElementTreeBuilder.IntTable008[11] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[11]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626758081), WlanHelpers.FormatYesNo(field.Bits[12])), ElementTreeBuilder.IntTable008[12] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[12]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757681), WlanHelpers.FormatYesNo(field.Bits[13])), ElementTreeBuilder.IntTable008[13] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[13]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757729), WlanHelpers.FormatYesNo(field.Bits[14])), ElementTreeBuilder.IntTable008[14] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[14]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757713), WlanHelpers.FormatYesNo(field.Bits[18])), ElementTreeBuilder.IntTable008[18] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[18]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757761), WlanHelpers.FormatYesNo(field.Bits[19])), ElementTreeBuilder.IntTable008[19] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[19]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757873), WlanHelpers.FormatYesNo(field.Bits[20])), ElementTreeBuilder.IntTable008[20] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[20]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757409), WlanHelpers.FormatYesNo(field.Bits[21])), ElementTreeBuilder.IntTable008[21] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[21]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757393), WlanHelpers.FormatYesNo(field.Bits[22])), ElementTreeBuilder.IntTable008[22] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[22]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757441), WlanHelpers.FormatYesNo(field.Bits[23])), ElementTreeBuilder.IntTable008[23] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[23]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757553), WlanHelpers.FormatYesNo(field.Bits[24])), ElementTreeBuilder.IntTable008[24] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[24]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757601), WlanHelpers.FormatYesNo(field.Bits[25])), ElementTreeBuilder.IntTable008[25] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[25]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757585), WlanHelpers.FormatYesNo(field.Bits[27])), ElementTreeBuilder.IntTable008[27] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[27]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757121), WlanHelpers.FormatYesNo(field.Bits[28])), ElementTreeBuilder.IntTable008[28] + StringTable.Get(1626857088) + ElementTreeBuilder.BoolToText(field.Bits[28])),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757233), WlanHelpers.FormatYesNo(field.Bits[29])), ElementTreeBuilder.IntTable008[29] + StringTable.Get(1626857088) + LookupTables.BitLabels[field.Bits[29]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757281), WlanHelpers.FormatYesNo(field.Bits[30])), ElementTreeBuilder.IntTable008[30] + StringTable.Get(1626857088) + LookupTables.BitLabels[field.Bits[30]]),
					ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757265), WlanHelpers.FormatYesNo(field.Bits[31])), ElementTreeBuilder.IntTable008[31] + StringTable.Get(1626857088) + LookupTables.PresentLabels[field.Bits[31]])
				},
				LengthVisibility = false,
				IENumberVisibility = false
			};
		}
		catch (Exception ex)
		{
			// Logs and swallows the failure, leaving result as the empty default created at the
			// top.
			Spectrum.Views.WinFiApp.LogException(ElementTreeBuilder.LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// BuildFieldList adds this node directly, so an empty node here shows up as a blank entry
		// in its list.
		return result;
	}
}
