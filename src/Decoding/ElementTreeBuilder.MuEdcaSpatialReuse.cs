/*
 * Builds tree-view nodes for two element payloads stored in the model's IeSettings: the MU EDCA
 * parameter set and the spatial reuse parameter set. For spatial reuse, BuildElementNode2 computes
 * the control-field summary once. It hands that summary to ResolveDetails for the element header
 * and to AddSpatialReuseNodes for the control node, then places the decoded rows between the
 * header items and a trailing payload item. AddMuEdcaNodes appends a QoS-info node and one node
 * per muac_be, muac_bk, muac_vi and muac_vo field to the caller's collection, using
 * DescribeEdcaParameters for each one-line summary. Each piece is built inside its own try/catch
 * that logs the BSSID and moves on, so a bad field loses only its own node. The string helpers
 * return string.Empty when they fail.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WinFi;

public static partial class ElementTreeBuilder
{
	/// <summary>
	/// Appends five nodes in a fixed order: QoS info, then muac_be, muac_bk, muac_vi and muac_vo.
	/// Each block adds its node only after all of its children are built. A failing block therefore
	/// leaves no partial node, and the later blocks still run. The collection is only appended to
	/// and is never reassigned.
	/// </summary>
	public static void AddMuEdcaNodes(WiFi_Model model, InformationElements.InformationElement informationElement, int elementIndex, ref ObservableCollection<TreeNodeViewModel> nodes)
	{
		// The outer handler catches anything the inner handlers let through. For example, when
		// model is null, an inner catch fails while reading model.BSSID, and this handler logs the
		// failure instead.
		try
		{
			// This label goes into every inner log message, next to the caller name and the BSSID.
			// It is set to the same text before each block.
			string text = "WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>)";
			try
			{
				// QoS-info node: Details shows the raw octets as hex, and the children split out
				// the individual bit fields.
				TreeNodeViewModel qosNode = new TreeNodeViewModel();
				qosNode.ID = idBase + IdOffset;
				qosNode.Name = Text772;
				qosNode.Details = BytesToHexString(model.IeSettings.ieee80211_mu_edca_parameter_set.ieee80211_mu_edca_parameter_set_qos_information.Octets);
				ObservableCollection<TreeNodeViewModel> qosChildren = new ObservableCollection<TreeNodeViewModel>();
				// Bits 3 down to 0 are listed highest first, so the marks read like a written
				// binary number. If Bits[3..0] are 0,1,0,1, they appear in that order, as in 0101.
				// The marks sit beside the value from EdcaParameterSetUpdateCount.
				qosChildren.Add(CreateBitmaskItem(0, string.Format("← {0}{1}{2}{3}", new object[]
				{
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.ieee80211_mu_edca_parameter_set_qos_information.Bits[3]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.ieee80211_mu_edca_parameter_set_qos_information.Bits[2]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.ieee80211_mu_edca_parameter_set_qos_information.Bits[1]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.ieee80211_mu_edca_parameter_set_qos_information.Bits[0])
				}), string.Format("{0}: {1}", Text773, model.IeSettings.ieee80211_mu_edca_parameter_set.ieee80211_mu_edca_parameter_set_qos_information.EdcaParameterSetUpdateCount())));
				// Bit 4 is shown with the FlagTable778 entry chosen by QAck(). A value with no
				// entry in the table throws, and this block's handler then drops the whole QoS
				// node.
				qosChildren.Add(CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.ieee80211_mu_edca_parameter_set_qos_information.Bits[4])), string.Format("{0}: {1}", Text774, FlagTable778[model.IeSettings.ieee80211_mu_edca_parameter_set.ieee80211_mu_edca_parameter_set_qos_information.QAck()])));
				// Same pattern for bit 5: the text comes from FlagTable779, indexed by
				// QueueRequest().
				qosChildren.Add(CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.ieee80211_mu_edca_parameter_set_qos_information.Bits[5])), string.Format("{0}: {1}", Text775, FlagTable779[model.IeSettings.ieee80211_mu_edca_parameter_set.ieee80211_mu_edca_parameter_set_qos_information.QueueRequest()])));
				// Same pattern for bit 6: the text comes from FlagTable780, indexed by
				// TxopRequest().
				qosChildren.Add(CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.ieee80211_mu_edca_parameter_set_qos_information.Bits[6])), string.Format("{0}: {1}", Text776, FlagTable780[model.IeSettings.ieee80211_mu_edca_parameter_set.ieee80211_mu_edca_parameter_set_qos_information.TxopRequest()])));
				// Bit 7 is shown with the raw Reserved() value, without a table lookup.
				qosChildren.Add(CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.ieee80211_mu_edca_parameter_set_qos_information.Bits[7])), string.Format("{0}: {1}", Text777, model.IeSettings.ieee80211_mu_edca_parameter_set.ieee80211_mu_edca_parameter_set_qos_information.Reserved())));
				qosNode.Children = qosChildren;
				// Sub-nodes hide the element-number and length columns. Only the top-level node
				// built in BuildElementNode2 shows them.
				qosNode.IENumberVisibility = false;
				qosNode.LengthVisibility = false;
				nodes.Add(qosNode);
			}
			catch (Exception ex)
			{
				// The message combines the caller name, the label and the BSSID, so the log entry
				// identifies which network's element failed.
				Spectrum.Views.WinFiApp.LogException(string.Empty, string.Format("WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>) - {0} - {1} - {2}", new object[]
				{
					Spectrum.Views.WinFiApp.GetCallerName(),
					text,
					model.BSSID
				}), ex);
			}
			text = "WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>)";
			try
			{
				// Per-category node for muac_be. Details is the summary from
				// DescribeEdcaParameters. The children are an ACI/AIFSN breakdown node followed by
				// the ECW item and the timer item. The three blocks below repeat this layout,
				// changing only the field and the name text.
				TreeNodeViewModel acNode = new TreeNodeViewModel();
				acNode.ID = idBase + IdOffset;
				acNode.Name = Text761;
				// This summary comes from the same Aifsn, Acm and Aci values that the child rows
				// below show bit by bit.
				acNode.Details = DescribeEdcaParameters(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be);
				ObservableCollection<TreeNodeViewModel> acChildren = new ObservableCollection<TreeNodeViewModel>();
				// Nested node for the ACI/AIFSN byte. Its Details is empty, so all of its
				// information is in its four children.
				TreeNodeViewModel aciNode = new TreeNodeViewModel();
				aciNode.ID = idBase + IdOffset;
				aciNode.Name = Text765;
				aciNode.Details = string.Empty;
				ObservableCollection<TreeNodeViewModel> aciChildren = new ObservableCollection<TreeNodeViewModel>();
				// Bits 3 down to 0, listed highest first, are shown beside the Aifsn() value.
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}{1}{2}{3}", new object[]
				{
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be.Bits[3]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be.Bits[2]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be.Bits[1]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be.Bits[0])
				}), string.Format("{0}: {1}", Text766, model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be.AciAifsn().Aifsn())));
				// Bit 4 is the ACM flag. Acm() serves as an if condition in
				// DescribeEdcaParameters, so it is a bool here, and AdmissionControlStates is
				// looked up with a bool key.
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be.Bits[4])), string.Format("{0}: {1}", Text767, LookupTables.AdmissionControlStates[model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be.AciAifsn().Acm()])));
				// Bits 6 and 5 are listed in that order, high bit first. Aci() picks the
				// IntTable781 entry, the same table the summary uses, so this row and the node's
				// Details name the same category.
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}, {1}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be.Bits[6]), WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be.Bits[5])), string.Format("{0}: {1}", Text768, IntTable781[model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be.AciAifsn().Aci()])));
				// Bit 7 is shown with the raw AciAifsn().Reserved() value.
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be.Bits[7])), string.Format("{0}: {1}", Text769, model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be.AciAifsn().Reserved())));
				aciNode.Children = aciChildren;
				aciNode.IENumberVisibility = false;
				aciNode.LengthVisibility = false;
				// The ACI/AIFSN node is added first, so it stays the first child, ahead of the ECW
				// and timer items.
				acChildren.Add(aciNode);
				// The ECW byte and the MU EDCA timer are shown whole through ByteToLabel and are
				// not split into bits.
				acChildren.Add(CreateItem(0, Text770, ByteToLabel(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be.EcwMinMax())));
				acChildren.Add(CreateItem(0, Text771, ByteToLabel(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_be.MuEdcaTimer())));
				acNode.Children = acChildren;
				acNode.IENumberVisibility = false;
				acNode.LengthVisibility = false;
				// Nodes land in the caller's collection in block order, so muac_be always comes
				// right after the QoS node when both succeed.
				nodes.Add(acNode);
			}
			catch (Exception ex2)
			{
				Spectrum.Views.WinFiApp.LogException(string.Empty, string.Format("WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>) - {0} - {1} - {2}", new object[]
				{
					Spectrum.Views.WinFiApp.GetCallerName(),
					text,
					model.BSSID
				}), ex2);
			}
			text = "WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>)";
			try
			{
				// muac_bk block: same layout as muac_be, named with Text762.
				TreeNodeViewModel acNode = new TreeNodeViewModel();
				acNode.ID = idBase + IdOffset;
				acNode.Name = Text762;
				// The summary is built from muac_bk, the same field the rows below read.
				acNode.Details = DescribeEdcaParameters(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk);
				ObservableCollection<TreeNodeViewModel> acChildren = new ObservableCollection<TreeNodeViewModel>();
				TreeNodeViewModel aciNode = new TreeNodeViewModel();
				aciNode.ID = idBase + IdOffset;
				aciNode.Name = Text765;
				aciNode.Details = string.Empty;
				ObservableCollection<TreeNodeViewModel> aciChildren = new ObservableCollection<TreeNodeViewModel>();
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}{1}{2}{3}", new object[]
				{
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk.Bits[3]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk.Bits[2]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk.Bits[1]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk.Bits[0])
				}), string.Format("{0}: {1}", Text766, model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk.AciAifsn().Aifsn())));
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk.Bits[4])), string.Format("{0}: {1}", Text767, LookupTables.AdmissionControlStates[model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk.AciAifsn().Acm()])));
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}, {1}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk.Bits[6]), WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk.Bits[5])), string.Format("{0}: {1}", Text768, IntTable781[model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk.AciAifsn().Aci()])));
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk.Bits[7])), string.Format("{0}: {1}", Text769, model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk.AciAifsn().Reserved())));
				aciNode.Children = aciChildren;
				aciNode.IENumberVisibility = false;
				aciNode.LengthVisibility = false;
				acChildren.Add(aciNode);
				acChildren.Add(CreateItem(0, Text770, ByteToLabel(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk.EcwMinMax())));
				acChildren.Add(CreateItem(0, Text771, ByteToLabel(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_bk.MuEdcaTimer())));
				acNode.Children = acChildren;
				acNode.IENumberVisibility = false;
				acNode.LengthVisibility = false;
				nodes.Add(acNode);
			}
			catch (Exception ex3)
			{
				Spectrum.Views.WinFiApp.LogException(string.Empty, string.Format("WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>) - {0} - {1} - {2}", new object[]
				{
					Spectrum.Views.WinFiApp.GetCallerName(),
					text,
					model.BSSID
				}), ex3);
			}
			text = "WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>)";
			try
			{
				// muac_vi block: same layout, named with Text763.
				TreeNodeViewModel acNode = new TreeNodeViewModel();
				acNode.ID = idBase + IdOffset;
				acNode.Name = Text763;
				acNode.Details = DescribeEdcaParameters(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi);
				ObservableCollection<TreeNodeViewModel> acChildren = new ObservableCollection<TreeNodeViewModel>();
				TreeNodeViewModel aciNode = new TreeNodeViewModel();
				aciNode.ID = idBase + IdOffset;
				aciNode.Name = Text765;
				aciNode.Details = string.Empty;
				ObservableCollection<TreeNodeViewModel> aciChildren = new ObservableCollection<TreeNodeViewModel>();
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}{1}{2}{3}", new object[]
				{
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi.Bits[3]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi.Bits[2]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi.Bits[1]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi.Bits[0])
				}), string.Format("{0}: {1}", Text766, model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi.AciAifsn().Aifsn())));
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi.Bits[4])), string.Format("{0}: {1}", Text767, LookupTables.AdmissionControlStates[model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi.AciAifsn().Acm()])));
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}, {1}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi.Bits[6]), WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi.Bits[5])), string.Format("{0}: {1}", Text768, IntTable781[model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi.AciAifsn().Aci()])));
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi.Bits[7])), string.Format("{0}: {1}", Text769, model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi.AciAifsn().Reserved())));
				aciNode.Children = aciChildren;
				aciNode.IENumberVisibility = false;
				aciNode.LengthVisibility = false;
				acChildren.Add(aciNode);
				acChildren.Add(CreateItem(0, Text770, ByteToLabel(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi.EcwMinMax())));
				acChildren.Add(CreateItem(0, Text771, ByteToLabel(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vi.MuEdcaTimer())));
				acNode.Children = acChildren;
				acNode.IENumberVisibility = false;
				acNode.LengthVisibility = false;
				nodes.Add(acNode);
			}
			catch (Exception ex4)
			{
				Spectrum.Views.WinFiApp.LogException(string.Empty, string.Format("WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>) - {0} - {1} - {2}", new object[]
				{
					Spectrum.Views.WinFiApp.GetCallerName(),
					text,
					model.BSSID
				}), ex4);
			}
			text = "WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>)";
			try
			{
				// muac_vo block: same layout, named with Text764.
				TreeNodeViewModel acNode = new TreeNodeViewModel();
				acNode.ID = idBase + IdOffset;
				acNode.Name = Text764;
				acNode.Details = DescribeEdcaParameters(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo);
				ObservableCollection<TreeNodeViewModel> acChildren = new ObservableCollection<TreeNodeViewModel>();
				TreeNodeViewModel aciNode = new TreeNodeViewModel();
				aciNode.ID = idBase + IdOffset;
				aciNode.Name = Text765;
				aciNode.Details = string.Empty;
				ObservableCollection<TreeNodeViewModel> aciChildren = new ObservableCollection<TreeNodeViewModel>();
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}{1}{2}{3}", new object[]
				{
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo.Bits[3]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo.Bits[2]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo.Bits[1]),
					WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo.Bits[0])
				}), string.Format("{0}: {1}", Text766, model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo.AciAifsn().Aifsn())));
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo.Bits[4])), string.Format("{0}: {1}", Text767, LookupTables.AdmissionControlStates[model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo.AciAifsn().Acm()])));
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}, {1}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo.Bits[6]), WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo.Bits[5])), string.Format("{0}: {1}", Text768, IntTable781[model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo.AciAifsn().Aci()])));
				aciChildren.Add(CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo.Bits[7])), string.Format("{0}: {1}", Text769, model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo.AciAifsn().Reserved())));
				aciNode.Children = aciChildren;
				aciNode.IENumberVisibility = false;
				aciNode.LengthVisibility = false;
				acChildren.Add(aciNode);
				acChildren.Add(CreateItem(0, Text770, ByteToLabel(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo.EcwMinMax())));
				acChildren.Add(CreateItem(0, Text771, ByteToLabel(model.IeSettings.ieee80211_mu_edca_parameter_set.muac_vo.MuEdcaTimer())));
				acNode.Children = acChildren;
				acNode.IENumberVisibility = false;
				acNode.LengthVisibility = false;
				nodes.Add(acNode);
			}
			catch (Exception ex5)
			{
				Spectrum.Views.WinFiApp.LogException(string.Empty, string.Format("WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>) - {0} - {1} - {2}", new object[]
				{
					Spectrum.Views.WinFiApp.GetCallerName(),
					text,
					model.BSSID
				}), ex5);
			}
		}
		catch (Exception ex6)
		{
			// Logged under LogSource with the caller name only, because the BSSID may be the value
			// that failed.
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex6);
		}
	}

	/// <summary>
	/// Returns the whole ItsData payload as hex. On any exception it logs and returns string.Empty
	/// instead of throwing.
	/// </summary>
	public static string DescribeElementData(InformationElements.InformationElement informationElement)
	{
		try
		{
			// The whole payload is converted, with no per-field decoding.
			return BytesToHexString(informationElement.ItsData);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// Reached only after an exception has been logged.
		return string.Empty;
	}

	/// <summary>
	/// Builds a category's one-line summary. With AIFSN 3, ACM clear and ACI 1, the parts are
	/// "&lt;Text766&gt;: 3" and IntTable781[1]. With ACM set, Text767 sits between those two parts.
	/// JoinStrings combines the parts. If any lookup fails, the result is string.Empty.
	/// </summary>
	public static string DescribeEdcaParameters(MuEdcaParameters.AcParameterField field)
	{
		try
		{
			List<string> list = new List<string>();
			// AciAifsn() is called again for each part; all three parts read the same field.
			list.Add(string.Format("{0}: {1}", Text766, field.AciAifsn().Aifsn()));
			// The ACM label is added only when the flag is set, so the summary has two or three
			// parts.
			if (field.AciAifsn().Acm())
			{
				list.Add(Text767);
			}
			// An Aci() value with no IntTable781 entry throws. The handler below then returns
			// string.Empty, and the node's Details is left empty.
			list.Add(IntTable781[field.AciAifsn().Aci()]);
			// Part order is fixed: AIFSN, then the optional ACM label, then the category text.
			return JoinStrings(list);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// This fallback keeps the per-category node buildable even when its summary fails.
		return string.Empty;
	}

	/// <summary>
	/// Builds the complete spatial reuse element node at elementIndex. The children are the number,
	/// index and length items, then the decoded rows, then the payload bytes. elementIndex becomes
	/// part of the ID and selects ElementNames2, so it must be a valid index there. Any exception
	/// yields the CreateErrorElement node, so the caller always gets a node back.
	/// </summary>
	public static TreeNodeViewModel BuildElementNode2(WiFi_Model model, InformationElements.InformationElement informationElement, int elementIndex)
	{
		try
		{
			// The summary is computed once. It serves as the header text (through ResolveDetails)
			// and as the control node's Details (passed as the last argument below).
			string controlDetails = DescribeSpatialReuseControl(model.IeSettings.ieee80211_spatial_reuse_parameter_set);
			// If the summary equals the Element ID Extension marker, ResolveDetails shows the
			// payload hex instead.
			string description = ResolveDetails(informationElement, controlDetails);
			ObservableCollection<TreeNodeViewModel> children = new ObservableCollection<TreeNodeViewModel>();
			// The three header items describe the element itself and come before any decoded
			// field.
			children.Add(CreateNumberItem(informationElement));
			children.Add(CreateIntItem(elementIndex));
			children.Add(CreateLengthMinusOneItem(informationElement));
			// Adds between zero and six items: the control node, which is skipped if it throws,
			// and up to five optional fields. The number of rows before the payload item therefore
			// varies.
			AddSpatialReuseNodes(model, informationElement, elementIndex, ref children, controlDetails);
			// This trailing raw-bytes item closes the child list, after every decoded row.
			children.Add(CreateBytesItem(informationElement.ItsData, "→ End of element payload data"));
			// Only this top-level node turns the length and element-number columns on. Its ID is
			// based on elementIndex, while the sub-nodes use IdOffset.
			return new TreeNodeViewModel
			{
				ID = idBase + elementIndex,
				IENumber = informationElement.ItsNumber,
				Length = informationElement.ItsLength,
				Name = ElementNames2[elementIndex],
				Details = description,
				Children = children,
				LengthVisibility = true,
				IENumberVisibility = true
			};
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// Reached only after an exception. The error node takes its message from StringTable.
		return CreateErrorElement(informationElement, StringTable.Get(1626751671));
	}

	/// <summary>
	/// Appends the control-field node, then up to five optional rows in this order: the non-SRG max
	/// offset, SRG min offset, SRG max offset, BSS color bitmap and partial BSSID bitmap. An offset
	/// appears only when its nullable has a value, and a bitmap only when it is non-null, so absent
	/// fields leave no empty rows. The details argument becomes the control node's Details.
	/// </summary>
	public static void AddSpatialReuseNodes(WiFi_Model model, InformationElements.InformationElement informationElement, int elementIndex, ref ObservableCollection<TreeNodeViewModel> nodes, string details)
	{
		try
		{
			// Same label text as the other handlers in this method. It goes into each log message
			// with the BSSID.
			string text = "WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>, string)";
			try
			{
				// The control node is built in one initializer. Bits 0 to 4 get one row each, and
				// bits 7, 6 and 5 share a row that shows Reserved() as hex. If any getter throws,
				// the whole node is skipped, but the optional rows below are still tried.
				nodes.Add(new TreeNodeViewModel
				{
					ID = idBase + IdOffset,
					Name = Text788,
					Details = details,
					Children = new ObservableCollection<TreeNodeViewModel>
					{
						CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.ieee80211_spatial_reuse_parameter_set_sr_control_field.Bits[0])), string.Format("{0}: {1}", SrpDisallowedLabel, model.IeSettings.ieee80211_spatial_reuse_parameter_set.ieee80211_spatial_reuse_parameter_set_sr_control_field.PsrDisallowed())),
						CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.ieee80211_spatial_reuse_parameter_set_sr_control_field.Bits[1])), string.Format("{0}: {1}", NonSrgOffsetLabel, model.IeSettings.ieee80211_spatial_reuse_parameter_set.ieee80211_spatial_reuse_parameter_set_sr_control_field.NonSrgObssPdSrDisallowed())),
						CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.ieee80211_spatial_reuse_parameter_set_sr_control_field.Bits[2])), string.Format("{0}: {1}", SrgInfoPresentLabel, model.IeSettings.ieee80211_spatial_reuse_parameter_set.ieee80211_spatial_reuse_parameter_set_sr_control_field.NonSrgOffsetPresent())),
						CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.ieee80211_spatial_reuse_parameter_set_sr_control_field.Bits[3])), string.Format("{0}: {1}", NonSrgProhibitedLabel, model.IeSettings.ieee80211_spatial_reuse_parameter_set.ieee80211_spatial_reuse_parameter_set_sr_control_field.SrgInformationPresent())),
						CreateBitmaskItem(0, string.Format("← {0}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.ieee80211_spatial_reuse_parameter_set_sr_control_field.Bits[4])), string.Format("{0}: {1}", SrgDisallowedLabel, model.IeSettings.ieee80211_spatial_reuse_parameter_set.ieee80211_spatial_reuse_parameter_set_sr_control_field.HesigaSpatialReuseValue15Allowed())),
						CreateBitmaskItem(0, string.Format("← {0}, {1}, {2}", WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.ieee80211_spatial_reuse_parameter_set_sr_control_field.Bits[7]), WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.ieee80211_spatial_reuse_parameter_set_sr_control_field.Bits[6]), WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.ieee80211_spatial_reuse_parameter_set_sr_control_field.Bits[5])), string.Format("{0}: {1}", Text794, BytesToHexString(model.IeSettings.ieee80211_spatial_reuse_parameter_set.ieee80211_spatial_reuse_parameter_set_sr_control_field.Reserved())))
					},
					IENumberVisibility = false,
					LengthVisibility = false
				});
			}
			catch (Exception ex)
			{
				// Only the control node is lost here; the method continues with the offsets.
				Spectrum.Views.WinFiApp.LogException(string.Empty, string.Format("WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>, string) - {0} - {1} - {2}", new object[]
				{
					Spectrum.Views.WinFiApp.GetCallerName(),
					text,
					model.BSSID
				}), ex);
			}
			text = "WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>, string)";
			// Checking HasValue keeps a missing offset from becoming a row. ToString on a nullable
			// that has a value gives the underlying number's text, for example "3".
			if (model.IeSettings.ieee80211_spatial_reuse_parameter_set.nonSrgObssPdMaxOffset.HasValue)
			{
				try
				{
					// Shown as plain text, without bit breakdown.
					nodes.Add(CreateItem(0, Text783, model.IeSettings.ieee80211_spatial_reuse_parameter_set.nonSrgObssPdMaxOffset.ToString()));
				}
				catch (Exception ex2)
				{
					Spectrum.Views.WinFiApp.LogException(string.Empty, string.Format("WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>, string) - {0} - {1} - {2}", new object[]
					{
						Spectrum.Views.WinFiApp.GetCallerName(),
						text,
						model.BSSID
					}), ex2);
				}
			}
			text = "WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>, string)";
			// Same presence rule for the SRG minimum offset.
			if (model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgObssPdMinOffset.HasValue)
			{
				try
				{
					nodes.Add(CreateItem(0, Text784, model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgObssPdMinOffset.ToString()));
				}
				catch (Exception ex3)
				{
					Spectrum.Views.WinFiApp.LogException(string.Empty, string.Format("WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>, string) - {0} - {1} - {2}", new object[]
					{
						Spectrum.Views.WinFiApp.GetCallerName(),
						text,
						model.BSSID
					}), ex3);
				}
			}
			text = "WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>, string)";
			// Same presence rule for the SRG maximum offset.
			if (model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgObssPdMaxOffset.HasValue)
			{
				try
				{
					nodes.Add(CreateItem(0, Text785, model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgObssPdMaxOffset.ToString()));
				}
				catch (Exception ex4)
				{
					Spectrum.Views.WinFiApp.LogException(string.Empty, string.Format("WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>, string) - {0} - {1} - {2}", new object[]
					{
						Spectrum.Views.WinFiApp.GetCallerName(),
						text,
						model.BSSID
					}), ex4);
				}
			}
			text = "WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>, string)";
			// Only null is checked. Indices 7 to 0 are read below, so eight entries are expected.
			// Any exception while reading them is logged, and only this row is lost.
			if (model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgBssColorBitmap != null)
			{
				try
				{
					// Marks are listed from index 7 down to 0, highest first. BitsToText supplies
					// the text for the whole bitmap.
					nodes.Add(CreateBitmaskItem(0, string.Format("← {0}{1}{2}{3}{4}{5}{6}{7}", new object[]
					{
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgBssColorBitmap[7]),
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgBssColorBitmap[6]),
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgBssColorBitmap[5]),
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgBssColorBitmap[4]),
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgBssColorBitmap[3]),
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgBssColorBitmap[2]),
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgBssColorBitmap[1]),
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgBssColorBitmap[0])
					}), string.Format("{0}: {1}", Text786, BitsToText(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgBssColorBitmap))));
				}
				catch (Exception ex5)
				{
					Spectrum.Views.WinFiApp.LogException(string.Empty, string.Format("WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>, string) - {0} - {1} - {2}", new object[]
					{
						Spectrum.Views.WinFiApp.GetCallerName(),
						text,
						model.BSSID
					}), ex5);
				}
			}
			text = "WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>, string)";
			// Same null check and eight-entry read for the partial BSSID bitmap.
			if (model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgPartialBssidBitmap != null)
			{
				try
				{
					// Same layout as the color bitmap row: marks from 7 down to 0, with BitsToText
					// giving the detail.
					nodes.Add(CreateBitmaskItem(0, string.Format("← {0}{1}{2}{3}{4}{5}{6}{7}", new object[]
					{
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgPartialBssidBitmap[7]),
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgPartialBssidBitmap[6]),
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgPartialBssidBitmap[5]),
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgPartialBssidBitmap[4]),
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgPartialBssidBitmap[3]),
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgPartialBssidBitmap[2]),
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgPartialBssidBitmap[1]),
						WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgPartialBssidBitmap[0])
					}), string.Format("{0}: {1}", Text787, BitsToText(model.IeSettings.ieee80211_spatial_reuse_parameter_set.srgPartialBssidBitmap))));
				}
				catch (Exception ex6)
				{
					Spectrum.Views.WinFiApp.LogException(string.Empty, string.Format("WinFi.wf.j(WinFi.WiFi_Model, h.h, int, ref ObservableCollection<at>, string) - {0} - {1} - {2}", new object[]
					{
						Spectrum.Views.WinFiApp.GetCallerName(),
						text,
						model.BSSID
					}), ex6);
				}
			}
		}
		catch (Exception ex7)
		{
			// Catches failures outside the per-field handlers, such as an inner catch that cannot
			// read model.BSSID.
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex7);
		}
	}

	/// <summary>
	/// Picks the header Details: the given summary, unless it equals the literal "→ Element ID
	/// Extension" marker, in which case the payload hex is used. Returns string.Empty if anything
	/// throws.
	/// </summary>
	public static string ResolveDetails(InformationElements.InformationElement informationElement, string details)
	{
		try
		{
			List<string> list = new List<string>();
			// The comparison is an exact string match against that one marker; any other text is
			// kept as is.
			if (details != "→ Element ID Extension")
			{
				list.Add(details);
			}
			// The list is empty only when the marker matched, so exactly one part is ever joined.
			if (list.Count == 0)
			{
				list.Add(BytesToHexString(informationElement.ItsData));
			}
			// With a single part, JoinStrings has only that one string to combine.
			return JoinStrings(list);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(LogSource, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}
		// Reached only after a logged exception, leaving the header Details empty.
		return string.Empty;
	}
}
