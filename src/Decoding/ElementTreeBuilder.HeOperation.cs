/*
 * Builds display-tree nodes and summary strings for an HE Operation element that the model has
 * already parsed. AddOperationNodes appends up to four nodes to the caller's collection: operation
 * parameters, BSS color, the basic HE-MCS/NSS set and, when its flag is set, 6 GHz operation
 * information. Each section sits in its own try block, so a failing section is logged and skipped
 * while later sections still run. Each bitmask child pairs a bit pattern read from a BitArray with
 * a value formatted from the parsed field. The other methods build summary text, hex text or a
 * generic element node, and each logs its errors and returns a fallback instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Spectrum.Views;
using WinFi;

public static partial class ElementTreeBuilder
{
    /// <summary>
    /// heDetails, bssColorDetails and mcsDetails become the Details text of the first three nodes.
    /// Those are strings of the kind FormatHeParameters and FormatBssColor build. Nodes are
    /// appended to items in section order.
    /// </summary>
    public static void AddOperationNodes(WiFi_Model model, InformationElements.InformationElement element, int index, ref ObservableCollection<TreeNodeViewModel> items, string heDetails, string bssColorDetails, string mcsDetails)
    {
        // lm names the section now being decoded and goes into every catch's log message. It is
        // reassigned before each later section, so a logged failure names the part that threw.
        string lm = StringTable.aca(1626759232); // IEの解析(HEオペレーション)
        try
        {
            // work holds the raw operation-parameter bits, and the children below index it
            // directly. Multi-bit fields are listed from the highest bit down: the default PE
            // duration pattern is bits 2, 1, 0 in that order, and the TXOP/RTS threshold runs from
            // bit 13 down to bit 4. An index past the array's length throws, and the catch logs
            // it.
            BitArray work = model.IeSettings.ieee80211_he_opearation.ieee80211_he_operation_parameters.operationBits;

            // The whole node, children included, is built before Add runs. If any child's format
            // call throws, items gets nothing from this section, not a partial node.
            items.Add(new TreeNodeViewModel()
            {
                // ExtensionIndex
                ID = idBase + IdOffset,
                Name = HeOperationTitle,
                Details = heDetails,
                Children = new ObservableCollection<TreeNodeViewModel>()
                {
                    // DefaultPEDuration
                    CreateBitmaskItem(0,
                        string.Format(StringTable.aca(1626749992), WlanHelpers.FormatYesNo(work[2]), WlanHelpers.FormatYesNo(work[1]), WlanHelpers.FormatYesNo(work[0])),
                        string.Format(StringTable.aca(1626751815), HeParamsLabel, model.IeSettings.ieee80211_he_opearation.ieee80211_he_operation_parameters.DefaultPeDuration())),
                    // TWT
                    CreateBitmaskItem(0,
                        string.Format(StringTable.aca(1626749954), WlanHelpers.FormatYesNo(work[3])),
                        string.Format(StringTable.aca(1626751815), HeFlagALabel, model.IeSettings.ieee80211_he_opearation.ieee80211_he_operation_parameters.TwtRequired())),
                    // TXOPDurationRTSThreshold
                    CreateBitmaskItem(0,
                        string.Format(StringTable.aca(1626750072),
                        WlanHelpers.FormatYesNo(work[13]), WlanHelpers.FormatYesNo(work[12]), WlanHelpers.FormatYesNo(work[11]), WlanHelpers.FormatYesNo(work[10]), WlanHelpers.FormatYesNo(work[9]), WlanHelpers.FormatYesNo(work[8]), WlanHelpers.FormatYesNo(work[7]), WlanHelpers.FormatYesNo(work[6]), WlanHelpers.FormatYesNo(work[5]), WlanHelpers.FormatYesNo(work[4])),
                        string.Format(StringTable.aca(1626751815), HeNumberBLabel, model.IeSettings.ieee80211_he_opearation.ieee80211_he_operation_parameters.TxopDurationRtsThreshold())),
                        // VHTOperation
                        CreateBitmaskItem(0,
                        string.Format(StringTable.aca(1626758425), WlanHelpers.FormatYesNo(work[14])),
                        string.Format(StringTable.aca(1626751815), HeFlagBLabel, model.IeSettings.ieee80211_he_opearation.ieee80211_he_operation_parameters.HasVhtOperationInformation())),
                        // CohostedBSS
                        CreateBitmaskItem(0,
                        string.Format(StringTable.aca(1626758527), WlanHelpers.FormatYesNo(work[15])),
                        string.Format(StringTable.aca(1626751815), HeFlagCLabel, model.IeSettings.ieee80211_he_opearation.ieee80211_he_operation_parameters.HasCoHostedBss())),
                        // MultiBSSID
                        CreateBitmaskItem(0,
                        string.Format(StringTable.aca(1626758485), WlanHelpers.FormatYesNo(work[16])),
                        string.Format(StringTable.aca(1626751815), HeFlagDLabel, model.IeSettings.ieee80211_he_opearation.ieee80211_he_operation_parameters.ErSuDisable())),
                        // SixGHzOperationInformationFields
                        CreateBitmaskItem(0,
                        string.Format(StringTable.aca(1626758539), WlanHelpers.FormatYesNo(work[17])),
                        string.Format(StringTable.aca(1626751815), HeFlagELabel, model.IeSettings.ieee80211_he_opearation.ieee80211_he_operation_parameters.HasSixGhzOperationInformation())),
                        CreateBitmaskItem(0,
                        string.Format(StringTable.aca(1626750112),
                        WlanHelpers.FormatYesNo(work[23]), WlanHelpers.FormatYesNo(work[22]), WlanHelpers.FormatYesNo(work[21]), WlanHelpers.FormatYesNo(work[20]), WlanHelpers.FormatYesNo(work[19]), WlanHelpers.FormatYesNo(work[18])),
                        string.Format(StringTable.aca(1626751815), HeCapabilitiesLabel, WlanHelpers.ToHexString(model.IeSettings.ieee80211_he_opearation.ieee80211_he_operation_parameters.Reserved()))),
                    },
                LengthVisibility = false,
                IENumberVisibility = false
            });
        }
        catch (System.Exception ex) { WinFiApp.LogException(string.Empty, string.Format(StringTable.aca(1626750872), WinFiApp.GetCallerName(), lm, model.BSSID), ex); }


        //BSS Color Information Fields
        lm = StringTable.aca(1626761080);
        // The BSS color section runs even when the parameter section above failed, because each
        // section has its own try and catch.
        try
        {
            // Bits 0–5 are shown high bit first (5 down to 0) beside BssColor(). Bit 6 is shown
            // beside PartialBssColor() and bit 7 beside BssColorDisabled(). Each bit pattern sits
            // next to the parsed accessor value so the two can be compared.
            BitArray work = model.IeSettings.ieee80211_he_opearation.bssColorInformation.bssColorBits;

            // The ID is one above the parameters node. This gives the three fixed sections
            // consecutive IDs starting at idBase + IdOffset.
            items.Add(new TreeNodeViewModel()
            {
                // ExtensionIndex
                ID = idBase + IdOffset + 1,
                Name = BssColorTitle,
                Details = bssColorDetails,
                Children = new ObservableCollection<TreeNodeViewModel>()
                {
                    // BSSColorInfo
                    CreateBitmaskItem(
                        0,
                        string.Format(StringTable.aca(1626750096), WlanHelpers.FormatYesNo(work[5]), WlanHelpers.FormatYesNo(work[4]), WlanHelpers.FormatYesNo(work[3]), WlanHelpers.FormatYesNo(work[2]), WlanHelpers.FormatYesNo(work[1]), WlanHelpers.FormatYesNo(work[0])),
                        string.Format(StringTable.aca(1626751815), BssColorValueLabel, model.IeSettings.ieee80211_he_opearation.bssColorInformation.BssColor())),
                    // PartialBSSColor
                    CreateBitmaskItem(0,
                       string.Format(StringTable.aca(1626755405), WlanHelpers.FormatYesNo(work[6])),
                       string.Format(StringTable.aca(1626751815), BssColorPartialLabel, model.IeSettings.ieee80211_he_opearation.bssColorInformation.PartialBssColor())),
                    // BSSColorDisabled
                    CreateBitmaskItem(0,
                       string.Format(StringTable.aca(1626758324), WlanHelpers.FormatYesNo(work[7])),
                       string.Format(StringTable.aca(1626751815), BssColorDisabledLabel, model.IeSettings.ieee80211_he_opearation.bssColorInformation.BssColorDisabled())),
                    },
                LengthVisibility = false,
                IENumberVisibility = false

            });
        }
        catch (System.Exception ex) { WinFiApp.LogException(string.Empty, string.Format(StringTable.aca(1626750872), WinFiApp.GetCallerName(), lm, model.BSSID), ex); }


        lm = StringTable.aca(1626761143); // Basic HE-MCS and NSS Set Field
        // The same per-section try pattern applies: a failure here still lets the optional 6 GHz
        // part below be attempted.
        try
        {
            // Each stream's maximum MCS uses a two-bit pair, and stream n shows bits 2n-1 then
            // 2n-2. For example, stream 3 shows work[5] then work[4], and stream 8 shows work[15]
            // then work[14]. The display value comes from IntTable757, indexed by the parsed
            // StreamN().Value cast to int.
            BitArray work = model.IeSettings.ieee80211_he_opearation.basic_he_mcs_nss_set.Bits;

            // The value lines in this node use their own format string and pass the IntTable757
            // lookup, not the raw accessor result. A stream value outside that table's bounds
            // throws, and the catch drops the whole MCS node.
            items.Add(new TreeNodeViewModel()
            {
                // ExtensionIndex
                ID = idBase + IdOffset + 2,
                Name = McsNssTitle,
                Details = mcsDetails,
                Children = new ObservableCollection<TreeNodeViewModel>()
                {
                    // MaxHEMCS_For1ss
                    CreateBitmaskItem(
                        0,
                        string.Format(StringTable.aca(1626755503), WlanHelpers.FormatYesNo(work[1]), WlanHelpers.FormatYesNo(work[0])),
                        string.Format(StringTable.aca(1626750688), McsNssLabel2, IntTable757[(int)model.IeSettings.ieee80211_he_opearation.basic_he_mcs_nss_set.Stream1().Value])),
                    // MaxHEMCS_For2ss
                    CreateBitmaskItem(
                        0,
                        string.Format(StringTable.aca(1626752801), WlanHelpers.FormatYesNo(work[3]), WlanHelpers.FormatYesNo(work[2])),
                        string.Format(StringTable.aca(1626750688), McsLabel2, IntTable757[(int)model.IeSettings.ieee80211_he_opearation.basic_he_mcs_nss_set.Stream2().Value])),
                    // MaxHEMCS_For3ss
                    CreateBitmaskItem(
                        0,
                        string.Format(StringTable.aca(1626756933), WlanHelpers.FormatYesNo(work[5]), WlanHelpers.FormatYesNo(work[4])),
                        string.Format(StringTable.aca(1626750688),McsLabel3, IntTable757[(int)model.IeSettings.ieee80211_he_opearation.basic_he_mcs_nss_set.Stream3().Value])),
                    // MaxHEMCS_For4ss
                    CreateBitmaskItem(
                        0,
                        string.Format(StringTable.aca(1626757027), WlanHelpers.FormatYesNo(work[7]), WlanHelpers.FormatYesNo(work[6])),
                        string.Format(StringTable.aca(1626750688),McsLabel4, IntTable757[(int)model.IeSettings.ieee80211_he_opearation.basic_he_mcs_nss_set.Stream4().Value])),
                    // MaxHEMCS_For5ss
                    CreateBitmaskItem(
                        0,
                        string.Format(StringTable.aca(1626752783), WlanHelpers.FormatYesNo(work[9]), WlanHelpers.FormatYesNo(work[8])),
                        string.Format(StringTable.aca(1626750688),McsLabel5, IntTable757[(int)model.IeSettings.ieee80211_he_opearation.basic_he_mcs_nss_set.Stream5().Value])),
                    // MaxHEMCS_For6ss
                    CreateBitmaskItem(
                        0,
                        string.Format(StringTable.aca(1626750704), WlanHelpers.FormatYesNo(work[11]), WlanHelpers.FormatYesNo(work[10])),
                        string.Format(StringTable.aca(1626750688),McsLabel6, IntTable757[(int)model.IeSettings.ieee80211_he_opearation.basic_he_mcs_nss_set.Stream6().Value])),
                    //MaxHEMCS_For7ss
                    CreateBitmaskItem(
                        0,
                        string.Format(StringTable.aca(1626757089), WlanHelpers.FormatYesNo(work[13]), WlanHelpers.FormatYesNo(work[12])),
                        string.Format(StringTable.aca(1626750688),McsLabel7, IntTable757[(int)model.IeSettings.ieee80211_he_opearation.basic_he_mcs_nss_set.Stream7().Value])),
                    // MaxHEMCS_For8ss
                    CreateBitmaskItem(
                        0,
                        string.Format(StringTable.aca(1626754124), WlanHelpers.FormatYesNo(work[15]), WlanHelpers.FormatYesNo(work[14])),
                        string.Format(StringTable.aca(1626750688),McsLabel8, IntTable757[(int)model.IeSettings.ieee80211_he_opearation.basic_he_mcs_nss_set.Stream8().Value])),
                },
                LengthVisibility = false,
                IENumberVisibility = false

            });
        }
        catch (System.Exception ex) { WinFiApp.LogException(string.Empty, string.Format(StringTable.aca(1626750872), WinFiApp.GetCallerName(), lm, model.BSSID), ex); }


        // The three optional parts below are read only when the matching parameter flag is set, so
        // a part the flags mark absent is never touched.
        lm = StringTable.aca(1626750204);
        if (model.IeSettings.ieee80211_he_opearation.ieee80211_he_operation_parameters.HasVhtOperationInformation())
        {
            try
            {
                // The value is read and discarded, and no node is added for it. Its only effect
                // here is that an exception from the getter is logged under this section's lm.
                _ = model.IeSettings.ieee80211_he_opearation.vht_operation_information;
            }
            catch (System.Exception ex) { WinFiApp.LogException(string.Empty, string.Format(StringTable.aca(1626750872), WinFiApp.GetCallerName(), lm, model.BSSID), ex); }
        }

        lm = StringTable.aca(1626750172);
        if (model.IeSettings.ieee80211_he_opearation.ieee80211_he_operation_parameters.HasCoHostedBss())
        {
            try
            {
                // As with the VHT part, the read only lets a getter exception be logged; nothing
                // is appended to items.
                _ = model.IeSettings.ieee80211_he_opearation.maxCoHostedBssidIndicator;
            }
            catch (System.Exception ex) { WinFiApp.LogException(string.Empty, string.Format(StringTable.aca(1626750872), WinFiApp.GetCallerName(), lm, model.BSSID), ex); }
        }

        lm = StringTable.aca(1626743600); // 6 GHz Operation Information
        // HasSixGhzOperationInformation() gates the only optional part here that produces a node.
        if (model.IeSettings.ieee80211_he_opearation.ieee80211_he_operation_parameters.HasSixGhzOperationInformation())
        {
            try
            {
                // work becomes the 6 GHz node's one-line Details summary. It starts with frequency
                // and width and may gain a duplicate-beacon suffix.
                string work;

                // This converts the primary channel number linearly, at 5 per channel step from a
                // base of 5950. Channel 1 gives 1*5+5950 = 5955, and channel 37 gives 37*5+5950 =
                // 6135. cwt is reused in both the summary and the primary-channel child.
                int cwt = model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.PrimaryChannel() * 5 + 5950;
                // The width text comes from IntTable758, indexed by the control field's
                // ChannelWidth(). The same wrk string feeds the summary and the width child, so
                // the two always show the same text.
                string wrk = IntTable758[model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.Control().ChannelWidth()];
                work = string.Format(StringTable.aca(1626743570), cwt, StringTable.aca(1626762507), wrk);
                // Only a set duplicate-beacon flag adds text. When the flag is clear, the summary
                // holds just the frequency and width.
                if (model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.Control().DuplicateBeacon())
                {
                    work += string.Format(StringTable.aca(1626743632), StringTable.aca(1626762507), StringTable.aca(1626743727));
                }

                // 6GHz 動作情報
                BitArray bit = model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.sixGhzBits;

                // Children in order are: the primary-channel value, a nested control node, the two
                // center-frequency segments, and the minimum rate, the last three as plain
                // ToString text. The control node breaks out width bits 1–0, the duplicate-beacon
                // bit 2, and reserved bits 7–3 shown high bit first.
                items.Add(new TreeNodeViewModel()
                {
                    // ExtensionIndex
                    ID = idBase + IdOffset + 1,
                    Name = StringTable.aca(1626743600),
                    Details = work,
                    Children = new ObservableCollection<TreeNodeViewModel>()
                    {
                        CreateItem(0,StringTable.aca(1626743732), string.Format(StringTable.aca(1626755881), cwt)), // プライマリチャンネル
                        new TreeNodeViewModel()
                        {
                            ID =idBase + IdOffset + 2,
                            Name = StringTable.aca(1626743700), /*コントロール*/
                            Details =string.Empty,
                            Children =new ObservableCollection<TreeNodeViewModel>()
                            {
                                //チャンネル幅
                                CreateBitmaskItem(0,
                                string.Format(StringTable.aca(1626751979),WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.Control().controlBits[1]),WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.Control().controlBits[0])) ,
                                string.Format(StringTable.aca(1626751815), StringTable.aca(1626839600), wrk)),
                                // 拡張BSSの存在
                                CreateBitmaskItem(0,
                                string.Format(StringTable.aca(1626786628),WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.Control().controlBits[2])) ,
                                string.Format(StringTable.aca(1626751815), StringTable.aca(1626743727), model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.Control().DuplicateBeacon())),
                                // 予約済み
                                CreateBitmaskItem(0,
                                string.Format(StringTable.aca(1626751200),WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.Control().controlBits[7]),WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.Control().controlBits[6]),WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.Control().controlBits[5]),WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.Control().controlBits[4]),WlanHelpers.FormatYesNo(model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.Control().controlBits[3]))  ,
                                StringTable.aca(1626846310))
                            },
                            LengthVisibility =false,
                            IENumberVisibility =false
                        },
                        CreateItem(0 , StringTable.aca(1626743778) , model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.CenterFrequencySegment0().ToString()),
                        CreateItem(0 , StringTable.aca(1626743773) , model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.CenterFrequencySegment1().ToString()) ,
                        CreateItem(0 , StringTable.aca(1626743348) , model.IeSettings.ieee80211_he_opearation.six_ghz_operation_information.MinimumRate().ToString())         // 最小限のレート
                    },
                    LengthVisibility = false,
                    IENumberVisibility = false
                });
            }
            catch (System.Exception ex) { WinFiApp.LogException(string.Empty, string.Format(StringTable.aca(1626750872), WinFiApp.GetCallerName(), lm, model.BSSID), ex); }
        }
    }

    /// <summary>
    /// The method keeps only arguments that differ from string.Empty, in the order s1, s2, s3, and
    /// joins them with JoinStrings. For example, ("a", "", "c") passes the list ["a", "c"]. A null
    /// argument is not equal to string.Empty, so it is kept and passed on. If JoinStrings throws,
    /// the error is logged and an empty string is returned.
    /// </summary>
    public static string JoinNonEmpty(string s1, string s2, string s3)
    {
        try
        {
            // 文字列を1まとめにする
            List<string> work = new List<string>();

            if (s1 != string.Empty)
            {
                work.Add(s1);
            }

            if (s2 != string.Empty)
            {
                work.Add(s2);
            }

            if (s3 != string.Empty)
            {
                work.Add(s3);
            }

            return JoinStrings(work);
        }
        catch (System.Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// 動作情報
    /// </summary>
    /// <param name="s">IEEE解析結果</param>
    /// <returns>HEオペレーション情報文字列</returns>
    public static string FormatHeParameters(HeOperationElements.HeOperationParameters s)
    {
        try
        {
            // The default PE duration and TXOP threshold lines are always added. Each flag adds
            // only its label, and only when the flag is set. Output order follows this code: PE
            // duration, TWT, TXOP, VHT, co-hosted BSS, then HeFlagDLabel when ErSuDisable() is
            // true. The 6 GHz flag is not part of this summary.
            List<string> work0 = new List<string>();

            // The default PE duration goes first, so the result is never empty when formatting
            // succeeds.
            work0.Add(string.Format(StringTable.aca(1626751815), /*HEデフォルトPEDuration*/HeParamsLabel, s.DefaultPeDuration()));
            if (s.TwtRequired())
            {
                work0.Add(string.Format(StringTable.aca(1626850415), HeFlagALabel));  // TWTオペレーション有効
            }
            work0.Add(string.Format(StringTable.aca(1626751815), /*TXOPDuration RTSしきい値*/HeNumberBLabel, s.TxopDurationRtsThreshold()));
            if (s.HasVhtOperationInformation())
            {
                work0.Add(string.Format(StringTable.aca(1626850415), HeFlagBLabel));  //VHTオペレーション情報が存在
            }
            if (s.HasCoHostedBss())
            {
                work0.Add(string.Format(StringTable.aca(1626850415), HeFlagCLabel)); //同居BSSID
            }
            if (s.ErSuDisable())
            {
                work0.Add(string.Format(StringTable.aca(1626850415), HeFlagDLabel)); //マルチBSSID
            }
            return JoinStrings(work0);
        }
        catch (Exception ex)
        {
            // An exception anywhere in the list building is logged, and the method returns an
            // empty string rather than the lines gathered so far.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// 色情報
    /// </summary>
    /// <param name="s">IEEE解析結果</param>
    /// <returns>BSSCOLOR情報文字列</returns>
    public static string FormatBssColor(HeOperationElements.BssColorData s)
    {
        try
        {
            // The color value line is always present. With neither the partial nor the disabled
            // flag set, the result is that single line passed through JoinStrings.
            List<string> work0 = new List<string>();

            work0.Add(string.Format(StringTable.aca(1626751815), BssColorValueLabel, s.BssColor()));
            // The partial and disabled labels are added without a value, as the flag's presence is
            // the information. Their order here sets their order in the joined text.
            if (s.PartialBssColor())
            {
                work0.Add(string.Format(StringTable.aca(1626850415), BssColorPartialLabel));
            }
            if (s.BssColorDisabled())
            {
                work0.Add(string.Format(StringTable.aca(1626850415), BssColorDisabledLabel));
            }
            return JoinStrings(work0);
        }
        catch (Exception ex)
        {
            // Logging uses LogSource and the caller name. The fallback below is an empty string,
            // not a partial summary.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    public static string FormatBits(BitArray work, int i)
    {
        return string.Empty;
    }

    public static void AppendElementDetails(InformationElements.InformationElement element, int index, ref ObservableCollection<TreeNodeViewModel> items)
    {
    }

    /// <summary>
    /// This returns the element's raw payload as hex text. If BytesToHexString throws, the error is
    /// logged and an empty string comes back.
    /// </summary>
    public static string ReadElementData2(InformationElements.InformationElement element, int index)
    {
        try
        {
            return BytesToHexString(element.ItsData);
        }
        catch (System.Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    public static TreeNodeViewModel BuildElementNode(WiFi_Model model, InformationElements.InformationElement element, int index)
    {
        try
        {
            // details is computed first, so if DescribeElementData throws, nothing else is built
            // and the error node is returned.
            string details = DescribeElementData(element);
            ObservableCollection<TreeNodeViewModel> tws = new ObservableCollection<TreeNodeViewModel>();
            // Child order is fixed: element number, position index, length minus one, any MU EDCA
            // children, then the raw bytes under a generic label last.
            tws.Add(CreateNumberItem(element));
            tws.Add(CreateIntItem(index));
            tws.Add(CreateLengthMinusOneItem(element));
            // tws is passed by reference, so AddMuEdcaNodes appends into this same list between
            // the header children and the raw-bytes child.
            AddMuEdcaNodes(model, element, index, ref tws);
            tws.Add(
                CreateBytesItem(element.ItsData, StringTable.aca(1626755966)) // その他
                );
            // Unlike the HE operation sub-nodes, this top node shows its length and element
            // number. Its name comes from ElementNames2 at index, which throws for an index
            // outside that table and so leads to the error node.
            return new TreeNodeViewModel()
            {
                // ExtensionIndex
                ID = idBase + index,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = ElementNames2[index],
                Details = details,
                Children = tws,
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }

        catch (System.Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        // This line is reached only after a logged exception, so the caller still receives
        // whatever CreateErrorElement builds for this element.
        return CreateErrorElement(element, StringTable.aca(1626751671));
    }
}
