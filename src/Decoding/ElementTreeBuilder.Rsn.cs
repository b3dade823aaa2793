/*
 * Turns parsed IEEE 802.11 information elements into TreeNodeViewModel trees for display. Each
 * top-level builder wraps an element in a node whose ID is 2001 plus the element number. Its
 * Details come from a Describe method and its Children from a matching Build...Children method.
 * The RSN path runs from BuildRsnElementNode into BuildRsnChildren, which adds group cipher,
 * pairwise list, AKM list and capability nodes that reuse the Describe helpers for their text. Bit
 * fields are decoded by copying chosen bits into an 8-bit BitArray and then into a byte, which
 * indexes a lookup table or is shown as hex. Every method catches all exceptions, logs them with
 * the caller name and returns a fallback, so a failure stays inside the builder where it happened.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using Spectrum.Views;
using WinFi;
using WinFi.Shared.WiFi.ieee80211.ie;

public static partial class ElementTreeBuilder
{
	/// <summary>
	/// Builds eight bitmask rows, one for each of bits 0 through 7 of the model's HT capabilities
	/// ASEL field. Each row's label shows the bit as yes or no, and its description comes from
	/// FormatExtendedCapabilityFlag with the same bit index.
	/// </summary>
	public static ObservableCollection<TreeNodeViewModel> BuildAselCapabilityNodes(WiFi_Model model)
	{
		ObservableCollection<TreeNodeViewModel> nodes = new ObservableCollection<TreeNodeViewModel>();
		// If reading a bit throws, the rows added before it stay in the returned collection, so
		// the caller can get fewer than eight rows.
		try
		{
			nodes.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626786656), WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[0])), FormatExtendedCapabilityFlag(model, 0)));
			nodes.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626786674), WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[1])), FormatExtendedCapabilityFlag(model, 1)));
			nodes.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626786628), WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[2])), FormatExtendedCapabilityFlag(model, 2)));
			nodes.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626786646), WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[3])), FormatExtendedCapabilityFlag(model, 3)));
			nodes.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626755433), WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[4])), FormatExtendedCapabilityFlag(model, 4)));
			nodes.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626755451), WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[5])), FormatExtendedCapabilityFlag(model, 5)));
			nodes.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626755405), WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[6])), FormatExtendedCapabilityFlag(model, 6)));
			nodes.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626758324), WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[7])), FormatExtendedCapabilityFlag(model, 7)));
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		ObservableCollection<TreeNodeViewModel> result = nodes;
		return result;
	}

	/// <summary>
	/// Builds the top-level node for an RSN element, or an error node when the data is shorter than
	/// 12 bytes or parsing throws.
	/// </summary>
	public static TreeNodeViewModel BuildRsnElementNode(InformationElements.InformationElement element)
	{
		TreeNodeViewModel node;
		try
		{
			// Elements under 12 bytes are never handed to the ieee80211_rsne parser. The error
			// node's text carries the actual length, so a 9-byte element reports 9.
			bool isLongEnough = element.ItsData.Length >= 12;
			if (isLongEnough)
			{
				RsnElements.ieee80211_rsne rsne = new RsnElements.ieee80211_rsne(element);
				// Top-level IDs are 2001 plus the element number, so an element numbered 5 gets ID
				// 2006. Details and Children are both derived from the same parsed rsne.
				node = new TreeNodeViewModel
				{
					ID = 2001 + element.ItsNumber,
					IENumber = element.ItsNumber,
					Length = element.ItsLength,
					Name = LookupElementName(element),
					Details = DescribeRsn(rsne),
					Children = BuildRsnChildren(rsne),
					LengthVisibility = true,
					IENumberVisibility = true
				};
			}
			else
			{
				node = CreateErrorElement(element, string.Format(StringTable.aca(1626752507), element.ItsData.Length.ToString()));
			}
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
			// Any exception that reaches this level, such as one from the rsne constructor, yields
			// a generic error node instead of propagating.
			node = CreateErrorElement(element, StringTable.aca(1626751671));
		}
		return node;
	}

	/// <summary>
	/// Child order is fixed: number, length, version, group cipher, pairwise count, optional
	/// pairwise list, AKM count, optional AKM list, capabilities, then the raw data bytes.
	/// </summary>
	public static ObservableCollection<TreeNodeViewModel> BuildRsnChildren(RsnElements.ieee80211_rsne rsne)
	{
		ObservableCollection<TreeNodeViewModel> nodes = new ObservableCollection<TreeNodeViewModel>();
		try
		{
			// The number and length rows read the element the rsne was parsed from, not a copy
			// held by this builder.
			nodes.Add(CreateNumberItem(rsne.Information_Element));
			nodes.Add(CreateLengthItem(rsne.Information_Element));
			nodes.Add(CreateItem(0, Text229, string.Format(StringTable.aca(1626850415), rsne.Version.ToString())));
			nodes.Add(BuildGroupCipherNode(rsne));
			nodes.Add(CreateItem(0, PairwiseCountLabel, rsne.PairwiseCipherSuiteCount.ToString()));
			// The list node is added only when the count is positive, so a zero count shows its
			// count row with no empty list under it.
			bool hasPairwise = rsne.PairwiseCipherSuiteCount > 0;
			if (hasPairwise)
			{
				nodes.Add(BuildPairwiseListNode(rsne));
			}
			// Same count-then-optional-list pattern as the pairwise section, driven by
			// AKMSuiteCount.
			nodes.Add(CreateItem(0, AkmCountLabel, rsne.AKMSuiteCount.ToString()));
			bool hasAkm = rsne.AKMSuiteCount > 0;
			if (hasAkm)
			{
				nodes.Add(BuildAkmListNode(rsne));
			}
			nodes.Add(BuildRsnCapabilitiesNode(rsne));
			nodes.Add(CreateBytesItem(rsne.Information_Element.ItsData, StringTable.aca(1626755966)));
		}
		catch (Exception ex)
		{
			// A failure midway keeps the children already added and skips the rest, including the
			// raw-bytes row.
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		return nodes;
	}

	/// <summary>
	/// Summarises the element by its first pairwise cipher and first AKM suite, but only when both
	/// counts are positive. If either count is zero it falls back to the group cipher summary, so a
	/// single list on its own never appears in the summary.
	/// </summary>
	public static string DescribeRsn(RsnElements.ieee80211_rsne rsne)
	{
		string details;
		try
		{
			details = string.Empty;
			bool hasBoth = rsne.PairwiseCipherSuiteCount > 0 && rsne.AKMSuiteCount > 0;
			if (hasBoth)
			{
				bool hasPairwise = rsne.PairwiseCipherSuiteCount > 0;
				if (hasPairwise)
				{
					// Only List[0] is described. The OUI is compared with Text227 to choose the
					// Text228 marker, and a null suite type is looked up as 0 in CipherSuiteNames.
					details += string.Format(StringTable.aca(1626752060), rsne.PairwiseCipherSuiteList.List[0].Oui() == Text227 ? Text228 : string.Empty, CipherSuiteNames[rsne.PairwiseCipherSuiteList.List[0].SuiteType() ?? 0]);
				}
				bool hasAkm = rsne.AKMSuiteCount > 0;
				if (hasAkm)
				{
					// The separator is inserted only when pairwise text came first, so the summary
					// never starts with a separator.
					bool needsSeparator = details != string.Empty;
					if (needsSeparator)
					{
						details += StringTable.aca(1626751124);
					}
					// Same format as the pairwise part, but the suite type is looked up in
					// AkmSuiteNames instead of CipherSuiteNames.
					details += string.Format(StringTable.aca(1626752060), rsne.AKMSuiteList.List[0].Oui() == Text227 ? Text228 : string.Empty, AkmSuiteNames[rsne.AKMSuiteList.List[0].SuiteType() ?? 0]);
				}
			}
			else
			{
				details += DescribeGroupCipher(rsne);
			}
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
			details = string.Empty;
		}
		return details;
	}

	/// <summary>
	/// Builds the group data cipher node with two rows, the OUI with its optional marker and the
	/// cipher name. Its Details reuse DescribeGroupCipher.
	/// </summary>
	public static TreeNodeViewModel BuildGroupCipherNode(RsnElements.ieee80211_rsne rsne)
	{
		TreeNodeViewModel result;
		try
		{
			TreeNodeViewModel node = new TreeNodeViewModel
			{
				ID = GroupCipherId,
				Name = GroupCipherName,
				Details = DescribeGroupCipher(rsne),
				Children = new ObservableCollection<TreeNodeViewModel>
				{
					CreateItem(0, GroupCipherTypeLabel, string.Format(StringTable.aca(1626752060), rsne.GroupDataCipherSuite.Oui(), (rsne.GroupDataCipherSuite.Oui() == Text227) ? Text228 : string.Empty)),
					CreateItem(0, GroupCipherLabel, string.Format(StringTable.aca(1626850415), CipherSuiteNames[rsne.GroupDataCipherSuite.SuiteType() ?? 0]))
				},
				LengthVisibility = false,
				IENumberVisibility = false
			};
			result = node;
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
			// On failure null is returned in place of the node, and BuildRsnChildren adds whatever
			// it receives.
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Three-part summary of the group cipher: the OUI, the Text228 marker when the OUI equals
	/// Text227, and the name looked up by suite type, with null treated as 0. It uses the same
	/// format key as DescribePairwiseSuite and DescribeAkmSuite, so all three read alike.
	/// </summary>
	public static string DescribeGroupCipher(RsnElements.ieee80211_rsne rsne)
	{
		string text;
		try
		{
			text = string.Format(StringTable.aca(1626752010), rsne.GroupDataCipherSuite.Oui(), (rsne.GroupDataCipherSuite.Oui() == Text227) ? Text228 : string.Empty, CipherSuiteNames[rsne.GroupDataCipherSuite.SuiteType() ?? 0]);
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
			text = string.Empty;
		}
		return text;
	}

	/// <summary>
	/// Wraps the pairwise suite nodes in a container with empty Details. BuildRsnChildren only
	/// calls it when the pairwise count is positive.
	/// </summary>
	public static TreeNodeViewModel BuildPairwiseListNode(RsnElements.ieee80211_rsne rsne)
	{
		TreeNodeViewModel node;
		try
		{
			node = new TreeNodeViewModel
			{
				ID = PairwiseListId,
				Name = PairwiseListName,
				Details = string.Empty,
				Children = BuildPairwiseSuiteNodes(rsne),
				LengthVisibility = false,
				IENumberVisibility = false
			};
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
			node = null;
		}
		return node;
	}

	/// <summary>
	/// Creates one node per entry in the pairwise list, with IDs counted up from PairwiseListId.
	/// With n suites the children get PairwiseListId+1 through PairwiseListId+n.
	/// </summary>
	public static ObservableCollection<TreeNodeViewModel> BuildPairwiseSuiteNodes(RsnElements.ieee80211_rsne rsne)
	{
		ObservableCollection<TreeNodeViewModel> nodes = new ObservableCollection<TreeNodeViewModel>();
		try
		{
			int index = 0;
			// Iterates the parsed list itself rather than PairwiseCipherSuiteCount, so the number
			// of children follows what the parser stored.
			foreach (RsnElements.CipherSuiteField suite in rsne.PairwiseCipherSuiteList.List)
			{
				// Incrementing before use keeps the first child's ID apart from the container's
				// own PairwiseListId.
				index++;
				nodes.Add(new TreeNodeViewModel
				{
					ID = PairwiseListId + index,
					Name = PairwiseItemName,
					Details = DescribePairwiseSuite(suite),
					Children = new ObservableCollection<TreeNodeViewModel>
					{
						CreateItem(0, SuiteTypeLabel, string.Format(StringTable.aca(1626752060), suite.Oui(), (suite.Oui() == Text227) ? Text228 : string.Empty)),
						CreateItem(0, SuiteCipherLabel, string.Format(StringTable.aca(1626850415), CipherSuiteNames[suite.SuiteType() ?? 0]))
					},
					IENumberVisibility = false,
					LengthVisibility = false
				});
			}
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		return nodes;
	}

	/// <summary>
	/// Per-suite version of DescribeGroupCipher, producing the same OUI, marker and name text for
	/// one pairwise suite.
	/// </summary>
	public static string DescribePairwiseSuite(RsnElements.CipherSuiteField suite)
	{
		string text;
		try
		{
			text = string.Format(StringTable.aca(1626752010), suite.Oui(), (suite.Oui() == Text227) ? Text228 : string.Empty, CipherSuiteNames[suite.SuiteType() ?? 0]);
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
			text = string.Empty;
		}
		return text;
	}

	/// <summary>
	/// Container for the AKM suite nodes, built the same way as the pairwise container and added
	/// only when the AKM count is positive.
	/// </summary>
	public static TreeNodeViewModel BuildAkmListNode(RsnElements.ieee80211_rsne rsne)
	{
		TreeNodeViewModel node;
		try
		{
			node = new TreeNodeViewModel
			{
				ID = AkmListId,
				Name = AkmListName,
				Details = string.Empty,
				Children = BuildAkmSuiteNodes(rsne),
				LengthVisibility = false,
				IENumberVisibility = false
			};
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
			node = null;
		}
		return node;
	}

	/// <summary>
	/// Mirrors BuildPairwiseSuiteNodes for AKM suites, with IDs counted up from AkmListId + 1 and
	/// names taken from AkmSuiteNames. The row labels SuiteTypeLabel and SuiteCipherLabel are
	/// shared with the pairwise rows.
	/// </summary>
	public static ObservableCollection<TreeNodeViewModel> BuildAkmSuiteNodes(RsnElements.ieee80211_rsne rsne)
	{
		ObservableCollection<TreeNodeViewModel> nodes = new ObservableCollection<TreeNodeViewModel>();
		try
		{
			int index = 0;
			foreach (RsnElements.CipherSuiteField suite in rsne.AKMSuiteList.List)
			{
				index++;
				nodes.Add(new TreeNodeViewModel
				{
					ID = AkmListId + index,
					Name = AkmItemName,
					Details = DescribeAkmSuite(suite),
					Children = new ObservableCollection<TreeNodeViewModel>
					{
						CreateItem(0, SuiteTypeLabel, string.Format(StringTable.aca(1626752060), suite.Oui(), (suite.Oui() == Text227) ? Text228 : string.Empty)),
						CreateItem(0, SuiteCipherLabel, string.Format(StringTable.aca(1626850415), AkmSuiteNames[suite.SuiteType() ?? 0]))
					},
					IENumberVisibility = false,
					LengthVisibility = false
				});
			}
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		return nodes;
	}

	/// <summary>
	/// Same text as DescribePairwiseSuite, except that the name comes from AkmSuiteNames.
	/// </summary>
	public static string DescribeAkmSuite(RsnElements.CipherSuiteField suite)
	{
		string text;
		try
		{
			text = string.Format(StringTable.aca(1626752010), suite.Oui(), (suite.Oui() == Text227) ? Text228 : string.Empty, AkmSuiteNames[suite.SuiteType() ?? 0]);
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
			text = string.Empty;
		}
		return text;
	}

	/// <summary>
	/// Returns the description of one RSN capabilities subfield, keyed by its lowest bit. Only bits
	/// 0, 1, 2, 4, 6, 7, 8 and 9 are handled. Any other value, including 3 and 5 (the upper bits of
	/// the two-bit fields), falls through to an empty string.
	/// </summary>
	public static string DescribeRsnCapability(RsnElements.ieee80211_rsne rsne, int bit)
	{
		string text;
		try
		{
			switch (bit)
			{
			// Single flags 0 and 1 are turned into text by indexing FlagTable258 and FlagTable259
			// with the bit's boolean value.
			case 0:
			{
				text = string.Format(StringTable.aca(1626751815), PreAuthenticationLabel, FlagTable258[rsne.RSNCapabilities.Bits[bit]]);
				return text;
			}
			case 1:
			{
				text = string.Format(StringTable.aca(1626751815), NoPairwiseLabel, FlagTable259[rsne.RSNCapabilities.Bits[bit]]);
				return text;
			}
			case 2:
			{
				// Bits 2 and 3 become bits 0 and 1 of a byte, giving a value from 0 to 3: bit 2
				// set with bit 3 clear gives 1, and both set gives 3. That value indexes
				// ByteTable260 and is also shown as hex.
				BitArray field = new BitArray(8)
				{
					[0] = rsne.RSNCapabilities.Bits[bit],
					[1] = rsne.RSNCapabilities.Bits[bit + 1]
				};
				byte[] array = new byte[1];
				field.CopyTo(array, 0);
				text = string.Format(StringTable.aca(1626751876), PtksaReplayLabel, ByteTable260[array[0]], WlanHelpers.ToHexString(array));
				return text;
			}
			case 4:
			{
				// The same two-bit packing for bits 4 and 5, reusing ByteTable260 under a
				// different label.
				BitArray field2 = new BitArray(8)
				{
					[0] = rsne.RSNCapabilities.Bits[bit],
					[1] = rsne.RSNCapabilities.Bits[bit + 1]
				};
				byte[] array2 = new byte[1];
				field2.CopyTo(array2, 0);
				text = string.Format(StringTable.aca(1626751876), GtksaReplayLabel, ByteTable260[array2[0]], WlanHelpers.ToHexString(array2));
				return text;
			}
			case 6:
			{
				// Bits 6 to 9 are formatted with the raw boolean value instead of a lookup table.
				text = string.Format(StringTable.aca(1626751815), MfpCapableLabel, rsne.RSNCapabilities.Bits[bit]);
				return text;
			}
			case 7:
			{
				text = string.Format(StringTable.aca(1626751815), MfpRequiredLabel, rsne.RSNCapabilities.Bits[bit]);
				return text;
			}
			case 8:
			{
				text = string.Format(StringTable.aca(1626751815), PeerKeyLabel, rsne.RSNCapabilities.Bits[bit]);
				return text;
			}
			case 9:
			{
				text = string.Format(StringTable.aca(1626751815), SspnInterfaceLabel, rsne.RSNCapabilities.Bits[bit]);
				return text;
			}
			}
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		// Reached for unhandled bit numbers and after a logged exception.
		text = string.Empty;
		return text;
	}

	/// <summary>
	/// Details show the capabilities octets as hex. The eight child rows pair a yes/no label with
	/// DescribeRsnCapability text for bit 0, bit 1, the 2–3 pair, the 4–5 pair, and bits 6 through
	/// 9.
	/// </summary>
	public static TreeNodeViewModel BuildRsnCapabilitiesNode(RsnElements.ieee80211_rsne rsne)
	{
		TreeNodeViewModel node;
		try
		{
			// For the two-bit fields the label takes the higher bit first (3 then 2, 5 then 4),
			// while the description is requested by the lower bit, which is the only key
			// DescribeRsnCapability handles for those pairs.
			node = new TreeNodeViewModel
			{
				ID = RsnCapabilitiesId,
				Name = RsnCapabilitiesName,
				Details = WlanHelpers.ToHexString(rsne.RSNCapabilities.Octets),
				Children = new ObservableCollection<TreeNodeViewModel>
				{
					CreateBitmaskItem(0, string.Format(StringTable.aca(1626755926), WlanHelpers.FormatYesNo(rsne.RSNCapabilities.Bits[0])), DescribeRsnCapability(rsne, 0)),
					CreateBitmaskItem(0, string.Format(StringTable.aca(1626756018), WlanHelpers.FormatYesNo(rsne.RSNCapabilities.Bits[1])), DescribeRsnCapability(rsne, 1)),
					CreateBitmaskItem(0, string.Format(StringTable.aca(1626752801), WlanHelpers.FormatYesNo(rsne.RSNCapabilities.Bits[3]), WlanHelpers.FormatYesNo(rsne.RSNCapabilities.Bits[2])), DescribeRsnCapability(rsne, 2)),
					CreateBitmaskItem(0, string.Format(StringTable.aca(1626756933), WlanHelpers.FormatYesNo(rsne.RSNCapabilities.Bits[5]), WlanHelpers.FormatYesNo(rsne.RSNCapabilities.Bits[4])), DescribeRsnCapability(rsne, 4)),
					CreateBitmaskItem(0, string.Format(StringTable.aca(1626755598), WlanHelpers.FormatYesNo(rsne.RSNCapabilities.Bits[6])), DescribeRsnCapability(rsne, 6)),
					CreateBitmaskItem(0, string.Format(StringTable.aca(1626755690), WlanHelpers.FormatYesNo(rsne.RSNCapabilities.Bits[7])), DescribeRsnCapability(rsne, 7)),
					CreateBitmaskItem(0, string.Format(StringTable.aca(1626755702), WlanHelpers.FormatYesNo(rsne.RSNCapabilities.Bits[8])), DescribeRsnCapability(rsne, 8)),
					CreateBitmaskItem(0, string.Format(StringTable.aca(1626755469), WlanHelpers.FormatYesNo(rsne.RSNCapabilities.Bits[9])), DescribeRsnCapability(rsne, 9))
				},
				LengthVisibility = false,
				IENumberVisibility = false
			};
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
			node = null;
		}
		return node;
	}

	/// <summary>
	/// Builds the top-level extended supported rates node. If building the parsed rates object or
	/// the node throws, a generic error node is returned instead.
	/// </summary>
	public static TreeNodeViewModel BuildExtendedSupportedRatesNode(InformationElements.InformationElement element)
	{
		try
		{
			SupportedRatesElements.ieee80211_extended_supported_rates ieee80211_extended_supported_rates = new SupportedRatesElements.ieee80211_extended_supported_rates(element);
			return new TreeNodeViewModel
			{
				ID = 2001 + element.ItsNumber,
				IENumber = element.ItsNumber,
				Length = element.ItsLength,
				Name = LookupElementName(element),
				Details = DescribeExtendedSupportedRates(ieee80211_extended_supported_rates),
				Children = BuildExtendedSupportedRatesChildren(ieee80211_extended_supported_rates),
				LengthVisibility = true,
				IENumberVisibility = true
			};
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		return CreateErrorElement(element, StringTable.aca(1626751671));
	}

	/// <summary>
	/// Adds number and length rows, one row per parsed rate formatted by FormatSupportedRate, and
	/// then the raw bytes.
	/// </summary>
	public static ObservableCollection<TreeNodeViewModel> BuildExtendedSupportedRatesChildren(SupportedRatesElements.ieee80211_extended_supported_rates rates)
	{
		ObservableCollection<TreeNodeViewModel> nodes = new ObservableCollection<TreeNodeViewModel>();
		try
		{
			nodes.Add(CreateNumberItem(rates.Information_Element));
			nodes.Add(CreateLengthItem(rates.Information_Element));
			foreach (ieee80211_supported_rate rate in rates.rates)
			{
				// Every rate gets its own row under the same label, in the order the parser stored
				// them.
				nodes.Add(CreateItem(0, StringTable.aca(1626752028), FormatSupportedRate(rate)));
			}
			nodes.Add(CreateBytesItem(rates.Information_Element.ItsData, StringTable.aca(1626755966)));
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		return nodes;
	}

	/// <summary>
	/// Joins the formatted rates with a separator between entries and then appends a fixed suffix.
	/// With no rates the result is just that suffix.
	/// </summary>
	public static string DescribeExtendedSupportedRates(SupportedRatesElements.ieee80211_extended_supported_rates rates)
	{
		try
		{
			string text = string.Empty;
			foreach (ieee80211_supported_rate rate in rates.rates)
			{
				// The separator goes before each rate once the text is no longer empty, so rates
				// A, B and C give A, separator, B, separator, C.
				text += ((!(text == string.Empty)) ? (StringTable.aca(1626863249) + FormatSupportedRate(rate)) : FormatSupportedRate(rate));
			}
			return text + StringTable.aca(1626751721);
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	/// <summary>
	/// Generic node for elements shown as a list of byte values, using the same ID scheme of 2001
	/// plus the element number.
	/// </summary>
	public static TreeNodeViewModel BuildByteListNode(InformationElements.InformationElement element)
	{
		try
		{
			return new TreeNodeViewModel
			{
				ID = 2001 + element.ItsNumber,
				IENumber = element.ItsNumber,
				Length = element.ItsLength,
				Name = LookupElementName(element),
				Details = DescribeByteList(element),
				Children = BuildByteListChildren(element),
				LengthVisibility = true,
				IENumberVisibility = true
			};
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		return CreateErrorElement(element, StringTable.aca(1626751671));
	}

	/// <summary>
	/// Shows byte 0 under FirstByteLabel2 and each later byte under ByteLabel, all as decimal
	/// values.
	/// </summary>
	public static ObservableCollection<TreeNodeViewModel> BuildByteListChildren(InformationElements.InformationElement element)
	{
		ObservableCollection<TreeNodeViewModel> nodes = new ObservableCollection<TreeNodeViewModel>();
		try
		{
			nodes.Add(CreateNumberItem(element));
			nodes.Add(CreateLengthItem(element));
			// An empty data array throws here, leaving only the number and length rows in the
			// returned collection.
			nodes.Add(CreateItem(0, FirstByteLabel2, element.ItsData[0].ToString()));
			for (int i = 1; i < element.ItsData.Length; i++)
			{
				nodes.Add(CreateItem(0, ByteLabel, element.ItsData[i].ToString()));
			}
			nodes.Add(CreateBytesItem(element.ItsData, StringTable.aca(1626755966)));
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		return nodes;
	}

	/// <summary>
	/// Builds the first-byte text, a separator and the ByteLabel heading, then adds every later
	/// byte followed by a list separator, and finally trims one trailing separator. For data {1, 2,
	/// 3} the loop appends 2, separator, 3, separator, and the trim removes the last separator.
	/// </summary>
	public static string DescribeByteList(InformationElements.InformationElement element)
	{
		try
		{
			string text = FirstByteLabel2 + StringTable.aca(1626849438) + element.ItsData[0].ToString() + StringTable.aca(1626751124) + ByteLabel + StringTable.aca(1626857088);
			for (int i = 1; i < element.ItsData.Length; i++)
			{
				text = text + element.ItsData[i].ToString() + StringTable.aca(1626863249);
			}
			// The length is cut only when the text ends with the separator; otherwise Substring
			// returns the whole text.
			return text.Substring(0, text.Length - (text.EndsWith(StringTable.aca(1626863249)) ? StringTable.aca(1626863249).Length : 0));
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		// Also the result for empty data, where reading ItsData[0] throws and is logged.
		return string.Empty;
	}

	/// <summary>
	/// Describes FT capability bit 0 or 1 by copying that single bit into bit 0 of a byte, so the
	/// hex value shown is that of byte 0 or 1. Any other bit number returns an empty string.
	/// </summary>
	public static string DescribeFtCapabilityBit(BitArray bits, int bit)
	{
		try
		{
			switch (bit)
			{
			case 0:
			{
				BitArray field = new BitArray(8)
				{
					[0] = bits[bit]
				};
				byte[] array = new byte[1];
				field.CopyTo(array, 0);
				return string.Format(StringTable.aca(1626751815), FtOverDsLabel, WlanHelpers.ToHexString(array));
			}
			case 1:
			{
				BitArray field2 = new BitArray(8)
				{
					[0] = bits[bit]
				};
				byte[] array2 = new byte[1];
				field2.CopyTo(array2, 0);
				return string.Format(StringTable.aca(1626751815), ResourceRequestLabel, WlanHelpers.ToHexString(array2));
			}
			}
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	/// <summary>
	/// Top-level mobility domain node. A failure while parsing or building falls back to the
	/// generic error node.
	/// </summary>
	public static TreeNodeViewModel BuildMobilityDomainNode(InformationElements.InformationElement element)
	{
		try
		{
			MobilityDomains.ieee80211_mobility_domain ieee80211_mobility_domain = new MobilityDomains.ieee80211_mobility_domain(element);
			return new TreeNodeViewModel
			{
				ID = 2001 + element.ItsNumber,
				IENumber = element.ItsNumber,
				Length = element.ItsLength,
				Name = LookupElementName(element),
				Details = DescribeMobilityDomain(ieee80211_mobility_domain),
				Children = BuildMobilityDomainChildren(ieee80211_mobility_domain),
				LengthVisibility = true,
				IENumberVisibility = true
			};
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		return CreateErrorElement(element, StringTable.aca(1626751671));
	}

	/// <summary>
	/// Rows are number, length, and the SliceBytes(data, 0, 2) and SliceBytes(data, 2, 1) values in
	/// hex. Two bitmask rows follow for bits 0 and 1 of the FT capability and policy field, and
	/// then the raw bytes.
	/// </summary>
	public static ObservableCollection<TreeNodeViewModel> BuildMobilityDomainChildren(MobilityDomains.ieee80211_mobility_domain domain)
	{
		ObservableCollection<TreeNodeViewModel> nodes = new ObservableCollection<TreeNodeViewModel>();
		try
		{
			nodes.Add(CreateNumberItem(domain.Information_Element));
			nodes.Add(CreateLengthItem(domain.Information_Element));
			// These two slices must match the ones in DescribeMobilityDomain so the summary agrees
			// with the rows.
			nodes.Add(CreateItem(0, MobilityDomainIdLabel, WlanHelpers.ToHexString(WlanHelpers.SliceBytes(domain.Information_Element.ItsData, 0, 2))));
			nodes.Add(CreateItem(0, FtCapabilityLabel, WlanHelpers.ToHexString(WlanHelpers.SliceBytes(domain.Information_Element.ItsData, 2, 1))));
			// These bitmask labels reuse the format keys of the first two ASEL rows in
			// BuildAselCapabilityNodes.
			nodes.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626786656), WlanHelpers.FormatYesNo(domain.ieee80211_ft_capability_and_policy.Bits[0])), DescribeFtCapabilityBit(domain.ieee80211_ft_capability_and_policy.Bits, 0)));
			nodes.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626786674), WlanHelpers.FormatYesNo(domain.ieee80211_ft_capability_and_policy.Bits[1])), DescribeFtCapabilityBit(domain.ieee80211_ft_capability_and_policy.Bits, 1)));
			nodes.Add(CreateBytesItem(domain.Information_Element.ItsData, StringTable.aca(1626755966)));
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		return nodes;
	}

	public static string DescribeMobilityDomain(MobilityDomains.ieee80211_mobility_domain domain)
	{
		try
		{
			// Formats four values, a label and hex for each of the two slices, into one summary
			// string. Any exception gives an empty string.
			return string.Format(StringTable.aca(1626752124), new object[]
			{
				MobilityDomainIdLabel,
				WlanHelpers.ToHexString(WlanHelpers.SliceBytes(domain.Information_Element.ItsData, 0, 2)),
				FtCapabilityLabel,
				WlanHelpers.ToHexString(WlanHelpers.SliceBytes(domain.Information_Element.ItsData, 2, 1))
			});
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}

	/// <summary>
	/// Builds the data prefix node. The Details text is written through the ref parameter while the
	/// children are built, so the children must be built before the node is assembled.
	/// </summary>
	public static TreeNodeViewModel BuildDataPrefixNode(InformationElements.InformationElement element)
	{
		try
		{
			string text = string.Empty;
			ObservableCollection<TreeNodeViewModel> observableCollection = new ObservableCollection<TreeNodeViewModel>();
			observableCollection = BuildDataPrefixChildren(element, ref text);
			return new TreeNodeViewModel
			{
				ID = 2001 + element.ItsNumber,
				IENumber = element.ItsNumber,
				Length = element.ItsLength,
				Name = LookupElementName(element),
				Details = text,
				Children = observableCollection,
				LengthVisibility = true,
				IENumberVisibility = true
			};
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		return CreateErrorElement(element, StringTable.aca(1626751671));
	}

	/// <summary>
	/// Writes the summary into details and adds a row for byte 0 in decimal. With empty data the
	/// indexing throws before details is assigned, so the caller keeps its original value and gets
	/// only the number and length rows.
	/// </summary>
	public static ObservableCollection<TreeNodeViewModel> BuildDataPrefixChildren(InformationElements.InformationElement element, ref string details)
	{
		ObservableCollection<TreeNodeViewModel> nodes = new ObservableCollection<TreeNodeViewModel>();
		try
		{
			nodes.Add(CreateNumberItem(element));
			nodes.Add(CreateLengthItem(element));
			details = DataPrefixLabel + StringTable.aca(1626857088) + element.ItsData[0].ToString();
			nodes.Add(CreateItem(0, DataPrefixLabel, element.ItsData[0].ToString()));
			nodes.Add(CreateBytesItem(element.ItsData, StringTable.aca(1626755966)));
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		return nodes;
	}

	/// <summary>
	/// Decodes one full octet of a bit array at bit offset 0, 8, 16 or 24. Bit offset+k becomes bit
	/// k of the byte, so bits 8 to 15 with only 8 and 15 set give 0x81, which is 129.
	/// </summary>
	public static string DescribeOctet(BitArray bits, int offset)
	{
		try
		{
			switch (offset)
			{
			case 0:
			{
				BitArray octet2 = new BitArray(8)
				{
					[0] = bits[offset],
					[1] = bits[offset + 1],
					[2] = bits[offset + 2],
					[3] = bits[offset + 3],
					[4] = bits[offset + 4],
					[5] = bits[offset + 5],
					[6] = bits[offset + 6],
					[7] = bits[offset + 7]
				};
				byte[] array2 = new byte[1];
				octet2.CopyTo(array2, 0);
				// Only octet 0 is turned into text through ByteTable275, indexed by the full byte
				// value from 0 to 255. Octets 1 to 3 are shown as hex.
				return string.Format(StringTable.aca(1626751815), OctetZeroLabel, ByteTable275[array2[0]]);
			}
			case 8:
			{
				BitArray octet3 = new BitArray(8)
				{
					[0] = bits[offset],
					[1] = bits[offset + 1],
					[2] = bits[offset + 2],
					[3] = bits[offset + 3],
					[4] = bits[offset + 4],
					[5] = bits[offset + 5],
					[6] = bits[offset + 6],
					[7] = bits[offset + 7]
				};
				byte[] array3 = new byte[1];
				octet3.CopyTo(array3, 0);
				return string.Format(StringTable.aca(1626751815), OctetOneLabel, WlanHelpers.ToHexString(array3));
			}
			case 16:
			{
				BitArray octet4 = new BitArray(8)
				{
					[0] = bits[offset],
					[1] = bits[offset + 1],
					[2] = bits[offset + 2],
					[3] = bits[offset + 3],
					[4] = bits[offset + 4],
					[5] = bits[offset + 5],
					[6] = bits[offset + 6],
					[7] = bits[offset + 7]
				};
				byte[] array4 = new byte[1];
				octet4.CopyTo(array4, 0);
				return string.Format(StringTable.aca(1626751815), OctetTwoLabel, WlanHelpers.ToHexString(array4));
			}
			case 24:
			{
				BitArray octet = new BitArray(8)
				{
					[0] = bits[offset],
					[1] = bits[offset + 1],
					[2] = bits[offset + 2],
					[3] = bits[offset + 3],
					[4] = bits[offset + 4],
					[5] = bits[offset + 5],
					[6] = bits[offset + 6],
					[7] = bits[offset + 7]
				};
				byte[] array = new byte[1];
				octet.CopyTo(array, 0);
				return string.Format(StringTable.aca(1626751815), OctetThreeLabel, WlanHelpers.ToHexString(array));
			}
			}
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
		}
		// Reached for offsets other than the four handled, and when the bit array is too short for
		// offset+7, which throws and is logged.
		return string.Empty;
	}
}
