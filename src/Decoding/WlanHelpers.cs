/*
 * Turns raw WLAN values into display text or numbers. Status, reason, BSS type, capability, PHY
 * and auth/cipher values become StringTable entries, supported-rate lists become separated text,
 * and channels and frequencies convert both ways. Lower-level helpers slice byte arrays and
 * BitArrays, pack bits back into bytes, render bytes as reversed hex, and turn 16-bit samples into
 * a sorted list of doubles. Most methods wrap their work in a catch-all and return a fallback such
 * as null, empty text, 0, 99 or a default entry. DescribeReasonCode, the byte and bit helpers and
 * ToHexString let exceptions reach the caller. Nothing is shared between calls: DescribePhyType
 * feeds DescribePhyTypes and SummarizePhyStandards, and ParsePhyTypeCode reads its names back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WinFi.Shared.WiFi.ieee80211.ie;
using WinFi.WLAN;

/// <summary>
/// Holds only static methods and no fields, so results depend only on the arguments and on
/// StringTable lookups.
/// </summary>
public static class WlanHelpers
{
    /// <summary>
    /// Returns exactly length bytes: the UTF-8 encoding of text, truncated or zero-padded. For
    /// example, "abc" with length 5 gives 61 62 63 00 00, and with length 2 gives 61 62. Truncation
    /// counts bytes, so a multi-byte character can be cut in half. A null text or a negative length
    /// throws inside the try, and the method then returns null.
    /// </summary>
    public static byte[] CopyUtf8Prefix(string text, int length)
    {
        byte[] result;
        try
        {
            Encoding encoding = Encoding.UTF8;
            byte[] bytes = encoding.GetBytes(text);
            byte[] dest = new byte[length];
            // Copies the shorter of the two lengths so the copy never overruns either array; any
            // remaining bytes in dest stay zero.
            Array.Copy(bytes, dest, bytes.Length > length ? length : bytes.Length);
            result = dest;
        }
        catch (Exception)
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Converts microseconds to whole milliseconds by integer division, dropping the remainder, so
    /// 1,500,999 becomes 1500 ms. If FromMilliseconds overflows, the catch returns a fixed span of
    /// 500 days instead of throwing.
    /// </summary>
    public static TimeSpan MicrosecondsToTimeSpan(ulong microseconds)
    {
        TimeSpan result;
        try
        {
            result = TimeSpan.FromMilliseconds(microseconds / 1000uL);
        }
        catch (Exception)
        {
            result = new TimeSpan(500, 0, 0, 0);
        }
        return result;
    }

    /// <summary>
    /// Maps a status code to text by exact match on 0–2 and 4–13. Code 3, any other value up to
    /// 255, negatives and null all reach the else branch, because null fails every comparison
    /// including &gt; 255. Only values above 255 get a separate entry. The catch returns the same
    /// text as the else branch.
    /// </summary>
    public static string DescribeStatusCode(int? code)
    {
        string result;
        try
        {
            if (code == 0)
            {
                result = StringTable.aca(1626846543);
            }
            else if (code == 1)
            {
                result = StringTable.aca(1626846634);
            }
            else if (code == 2)
            {
                result = StringTable.aca(1626846649);
            }
            else if (code == 4)
            {
                result = StringTable.aca(1626846642);
            }
            else if (code == 5)
            {
                result = StringTable.aca(1626846604);
            }
            else if (code == 6)
            {
                result = StringTable.aca(1626846618);
            }
            else if (code == 7)
            {
                result = StringTable.aca(1626846703);
            }
            else if (code == 8)
            {
                result = StringTable.aca(1626846714);
            }
            else if (code == 9)
            {
                result = StringTable.aca(1626846667);
            }
            else if (code == 10)
            {
                result = StringTable.aca(1626846680);
            }
            else if (code == 11)
            {
                result = StringTable.aca(1626846249);
            }
            else if (code == 12)
            {
                result = StringTable.aca(1626846266);
            }
            else if (code == 13)
            {
                result = StringTable.aca(1626846223);
            }
            else if (code > 255)
            {
                result = StringTable.aca(1626846224);
            }
            else
            {
                result = StringTable.aca(1626846310);
            }
        }
        catch (Exception)
        {
            result = StringTable.aca(1626846310);
        }
        return result;
    }

    /// <summary>
    /// Works like DescribeStatusCode but for reason codes 0–20, and without a try/catch. Null gets
    /// its own entry here, and codes 1 and 5 share one entry. Values 21–255 return the same entry
    /// as DescribeStatusCode's fallback. Negatives and values above 255 return the entry
    /// DescribeStatusCode uses for codes above 255.
    /// </summary>
    public static string DescribeReasonCode(int? code)
    {
        string result;
        if (!code.HasValue)
        {
            result = StringTable.aca(1626846327);
        }
        else if (code == 0)
        {
            result = StringTable.aca(1626846286);
        }
        else if (code == 1)
        {
            result = StringTable.aca(1626846299);
        }
        else if (code == 2)
        {
            result = StringTable.aca(1626846294);
        }
        else if (code == 3)
        {
            result = StringTable.aca(1626846368);
        }
        else if (code == 4)
        {
            result = StringTable.aca(1626846384);
        }
        else if (code == 5)
        {
            result = StringTable.aca(1626846299);
        }
        else if (code == 6)
        {
            result = StringTable.aca(1626846351);
        }
        else if (code == 7)
        {
            result = StringTable.aca(1626846353);
        }
        else if (code == 8)
        {
            result = StringTable.aca(1626846442);
        }
        else if (code == 9)
        {
            result = StringTable.aca(1626846436);
        }
        else if (code == 10)
        {
            result = StringTable.aca(1626846451);
        }
        else if (code == 11)
        {
            result = StringTable.aca(1626846403);
        }
        else if (code == 12)
        {
            result = StringTable.aca(1626848046);
        }
        else if (code == 13)
        {
            result = StringTable.aca(1626848013);
        }
        else if (code == 14)
        {
            result = StringTable.aca(1626848021);
        }
        else if (code == 15)
        {
            result = StringTable.aca(1626848114);
        }
        else if (code == 16)
        {
            result = StringTable.aca(1626848083);
        }
        else if (code == 17)
        {
            result = StringTable.aca(1626848181);
        }
        else if (code == 18)
        {
            result = StringTable.aca(1626848151);
        }
        else if (code == 19)
        {
            result = StringTable.aca(1626848225);
        }
        else if (code == 20)
        {
            result = StringTable.aca(1626848244);
        }
        else if (code >= 21 && code <= 255)
        {
            result = StringTable.aca(1626846310);
        }
        else
        {
            result = StringTable.aca(1626846224);
        }
        return result;
    }

    /// <summary>
    /// Builds a combined label from auth and cipher names. The first two auth values map to a fixed
    /// label whatever the cipher is. The next two are checked together with the cipher, and for the
    /// last auth value two different cipher strings lead to each of its two labels. Any other pair,
    /// or an exception, yields auth, a StringTable separator and cipher joined together; a null
    /// auth or cipher concatenates as empty text.
    /// </summary>
    public static string DescribeAuthCipherPair(string auth, string cipher)
    {
        string result;
        try
        {
            // String == is ordinal and case-sensitive, so the inputs must match the table text
            // exactly.
            if (auth == StringTable.aca(1626846634))
            {
                result = StringTable.aca(1626848198);
            }
            else if (auth == StringTable.aca(1626846604))
            {
                result = StringTable.aca(1626848213);
            }
            else if (auth == StringTable.aca(1626846649) && cipher == StringTable.aca(1626846294))
            {
                result = StringTable.aca(1626847779);
            }
            else if (auth == StringTable.aca(1626846649) && cipher == StringTable.aca(1626846299))
            {
                result = StringTable.aca(1626847796);
            }
            else if (auth == StringTable.aca(1626846642) && cipher == StringTable.aca(1626846294))
            {
                result = StringTable.aca(1626847771);
            }
            else if (auth == StringTable.aca(1626846642) && cipher == StringTable.aca(1626846299))
            {
                result = StringTable.aca(1626847855);
            }
            else if (auth == StringTable.aca(1626846642) && cipher == StringTable.aca(1626847861))
            {
                result = StringTable.aca(1626847771);
            }
            else if (auth == StringTable.aca(1626846642) && cipher == StringTable.aca(1626847808))
            {
                result = StringTable.aca(1626847855);
            }
            else
            {
                result = auth + StringTable.aca(1626847215) + cipher;
            }
        }
        catch (Exception)
        {
            result = auth + StringTable.aca(1626847215) + cipher;
        }
        return result;
    }

    /// <summary>
    /// Applies the same auth matches as DescribeAuthCipherPair without looking at any cipher. The
    /// first two auth values give the same labels as there, and the other two give their own
    /// labels. Unmatched input, including null, is returned unchanged.
    /// </summary>
    public static string NormalizeAuthName(string auth)
    {
        string result;
        try
        {
            if (auth == StringTable.aca(1626846634))
            {
                result = StringTable.aca(1626848198);
            }
            else if (auth == StringTable.aca(1626846604))
            {
                result = StringTable.aca(1626848213);
            }
            else if (auth == StringTable.aca(1626846649))
            {
                result = StringTable.aca(1626847824);
            }
            else if (auth == StringTable.aca(1626846642))
            {
                result = StringTable.aca(1626847914);
            }
            else
            {
                result = auth;
            }
        }
        catch (Exception)
        {
            result = auth;
        }
        return result;
    }

    /// <summary>
    /// Maps an auth/cipher enum pair to a label by exact pair match. Open with no cipher returns
    /// empty text, the same as any unlisted pair or an exception. Open with WEP104 and Open with
    /// WEP40 reuse the two fixed labels that DescribeAuthCipherPair gives its first two auth
    /// values. WPA yields one label for both TKIP and CCMP, and so does RSNA, while the PSK
    /// variants get a different label per cipher.
    /// </summary>
    public static string DescribeSecurity(Dot11AuthAlgorithm auth, Dot11CipherAlgorithm cipher)
    {
        string result;
        try
        {
            if (auth == Dot11AuthAlgorithm.IEEE80211_Open && cipher == Dot11CipherAlgorithm.None)
            {
                result = string.Empty;
            }
            else if (auth == Dot11AuthAlgorithm.IEEE80211_Open && cipher == Dot11CipherAlgorithm.WEP)
            {
                result = StringTable.aca(1626847911);
            }
            else if (auth == Dot11AuthAlgorithm.IEEE80211_Open && cipher == Dot11CipherAlgorithm.WEP104)
            {
                result = StringTable.aca(1626848213);
            }
            else if (auth == Dot11AuthAlgorithm.IEEE80211_Open && cipher == Dot11CipherAlgorithm.WEP40)
            {
                result = StringTable.aca(1626848198);
            }
            else if (auth == Dot11AuthAlgorithm.WPA && cipher == Dot11CipherAlgorithm.TKIP)
            {
                result = StringTable.aca(1626847921);
            }
            else if (auth == Dot11AuthAlgorithm.WPA_PSK && cipher == Dot11CipherAlgorithm.TKIP)
            {
                result = StringTable.aca(1626847874);
            }
            else if (auth == Dot11AuthAlgorithm.WPA && cipher == Dot11CipherAlgorithm.CCMP)
            {
                result = StringTable.aca(1626847921);
            }
            else if (auth == Dot11AuthAlgorithm.WPA_PSK && cipher == Dot11CipherAlgorithm.CCMP)
            {
                result = StringTable.aca(1626847893);
            }
            else if (auth == Dot11AuthAlgorithm.RSNA_PSK && cipher == Dot11CipherAlgorithm.CCMP)
            {
                result = StringTable.aca(1626847973);
            }
            else if (auth == Dot11AuthAlgorithm.RSNA && cipher == Dot11CipherAlgorithm.CCMP)
            {
                result = StringTable.aca(1626847988);
            }
            else if (auth == Dot11AuthAlgorithm.RSNA_PSK && cipher == Dot11CipherAlgorithm.TKIP)
            {
                result = StringTable.aca(1626847960);
            }
            else if (auth == Dot11AuthAlgorithm.RSNA && cipher == Dot11CipherAlgorithm.TKIP)
            {
                result = StringTable.aca(1626847988);
            }
            else
            {
                result = string.Empty;
            }
        }
        catch (Exception)
        {
            result = string.Empty;
        }
        return result;
    }

    /// <summary>
    /// Copies count bytes starting at offset into a new array, so source {10,20,30,40} with offset
    /// 1 and count 2 gives {20,30}. There are no checks and no catch: a null source or a range past
    /// the end throws from Array.Copy.
    /// </summary>
    public static byte[] SliceBytes(byte[] source, int offset, int count)
    {
        byte[] dest = new byte[count];
        Array.Copy(source, offset, dest, 0, count);
        return dest;
    }

    /// <summary>
    /// Wraps the bytes in a BitArray, which orders bits least significant first within each byte.
    /// Index 0 is therefore bit 0 of data[0], and index 8 is bit 0 of data[1]. Null input returns
    /// null rather than throwing.
    /// </summary>
    public static BitArray ToBitArray(byte[] data)
    {
        BitArray result;
        if (data == null)
        {
            result = null;
        }
        else
        {
            result = new BitArray(data);
        }
        return result;
    }

    /// <summary>
    /// Returns lastIndex + 1 bits taken from source starting at offset, because lastIndex is the
    /// last position in the result, not a count. For example, offset 8 with lastIndex 3 copies
    /// source bits 8–11 into a 4-bit array. Reading past the end of source throws.
    /// </summary>
    public static BitArray SliceBits(BitArray source, int offset, int lastIndex)
    {
        BitArray bitArray = new BitArray(lastIndex + 1);
        for (int i = 0; i <= lastIndex; i++)
        {
            bitArray[i] = source[offset + i];
        }
        return bitArray;
    }

    /// <summary>
    /// Copies count bits starting at offset and packs them least-significant-bit first into
    /// ceil(count / 8) bytes. It returns only the first byte, so at most the first 8 copied bits
    /// matter. For example, source byte 0b00011100 with offset 2 and count 3 copies bits 1,1,1 and
    /// returns 7.
    /// </summary>
    public static byte BitsToFirstByte(BitArray source, int offset, int count)
    {
        BitArray bitArray = new BitArray(count);
        for (int i = 0; i < count; i++)
        {
            bitArray[i] = source[offset + i];
        }
        // Rounds up so a partial byte still gets room; BitArray.CopyTo needs a target large enough
        // to hold every bit.
        int capacity = Convert.ToInt16(Math.Ceiling(count / 8.0));
        byte[] array = new byte[capacity];
        bitArray.CopyTo(array, 0);
        return array[0];
    }

    /// <summary>
    /// Same bit extraction as BitsToFirstByte, but returns every packed byte. With count 12 the
    /// result has 2 bytes, and the top 4 bits of the second byte are zero.
    /// </summary>
    public static byte[] BitsToBytes(BitArray source, int offset, int count)
    {
        BitArray bitArray = new BitArray(count);
        for (int i = 0; i < count; i++)
        {
            bitArray[i] = source[offset + i];
        }
        int capacity = Convert.ToInt16(Math.Ceiling(count / 8.0));
        byte[] array = new byte[capacity];
        bitArray.CopyTo(array, 0);
        return array;
    }

    /// <summary>
    /// Sorts rates ascending and joins them with the StringTable separator, writing each as rate /
    /// 1000 and appending a marker to basic rates. For example, rates 5500 (basic) and 11000 give
    /// "5.5" plus the marker, then the separator, then "11". ToString uses the current culture, so
    /// the decimal separator can vary. An exception returns whatever text was built before it,
    /// which is empty for a null list.
    /// </summary>
    public static string FormatSupportedRates(List<ieee80211_supported_rate> rates)
    {
        string text = string.Empty;
        try
        {
            foreach (ieee80211_supported_rate supportedRate in rates.OrderBy(r => r.rate))
            {
                // The separator goes before every entry except the first, so the text never starts
                // or ends with one.
                if (text != string.Empty)
                {
                    text += StringTable.aca(1626863249);
                }
                text = text + (supportedRate.rate / 1000.0).ToString() + (supportedRate.basic ? StringTable.aca(1626847530) : string.Empty);
            }
        }
        catch (Exception)
        {
        }
        return text;
    }

    /// <summary>
    /// Uses the same ordering and formatting as FormatSupportedRates, but keeps only basic rates
    /// and adds no marker.
    /// </summary>
    public static string FormatBasicRates(List<ieee80211_supported_rate> rates)
    {
        string text = string.Empty;
        try
        {
            foreach (ieee80211_supported_rate supportedRate in rates.OrderBy(r => r.rate))
            {
                if (supportedRate.basic)
                {
                    if (text != string.Empty)
                    {
                        text += StringTable.aca(1626863249);
                    }
                    text += (supportedRate.rate / 1000.0).ToString();
                }
            }
        }
        catch (Exception)
        {
        }
        return text;
    }

    /// <summary>
    /// Complement of FormatBasicRates: keeps only rates whose basic flag is false.
    /// </summary>
    public static string FormatNonBasicRates(List<ieee80211_supported_rate> rates)
    {
        string text = string.Empty;
        try
        {
            foreach (ieee80211_supported_rate supportedRate in rates.OrderBy(r => r.rate))
            {
                if (!supportedRate.basic)
                {
                    if (text != string.Empty)
                    {
                        text += StringTable.aca(1626863249);
                    }
                    text += (supportedRate.rate / 1000.0).ToString();
                }
            }
        }
        catch (Exception)
        {
        }
        return text;
    }

    /// <summary>
    /// Converts a frequency to a channel, where the frequency is in thousandths of the unit
    /// FrequencyFromChannel returns; integer division truncates throughout. In the 2.4 band the
    /// formula is (f − 2407000) / 5000, so 2437000 gives 6, and 2484000–2495000 is channel 14. In
    /// the 5 band it is (f − 5000000) / 5000, so 5180000 gives 36. From 5955000 up it is (f / 1000
    /// − 5950) / 5, so 5975000 gives 5. Values at or below 2400000, from 2495001 to 5000000, and
    /// from 5900000 to 5954999 return 0.
    /// </summary>
    public static uint ChannelFromFrequency(uint frequency)
    {
        uint result;
        try
        {
            if (frequency > 2400000u && frequency < 2484000u)
            {
                result = (frequency - 2407000u) / 5000u;
            }
            else if (frequency >= 2484000u && frequency <= 2495000u)
            {
                result = 14u;
            }
            else if (frequency > 5000000u && frequency < 5900000u)
            {
                result = (frequency - 5000000u) / 5000u;
            }
            else if (frequency >= 5955000u)
            {
                // Divides by 1000 first, so the rest of the arithmetic uses the coarser unit.
                // Channel numbers in this band restart low and overlap those of the 2.4 band.
                result = (frequency / 1000u - 5950u) / 5u;
            }
            else
            {
                result = 0u;
            }
        }
        catch (Exception)
        {
            result = 0u;
        }
        return result;
    }

    /// <summary>
    /// Converts the other way, in the coarser unit. Channels below 14 give 2407 + 5 × channel (6
    /// gives 2437), 14 gives 2484, and anything above 14 gives 5000 + 5 × channel (36 gives 5180).
    /// Every channel up to 14 is treated as 2.4 band, so channels from the band at 5955000 and up
    /// in ChannelFromFrequency do not map back to their frequency.
    /// </summary>
    public static uint FrequencyFromChannel(int channel)
    {
        uint result = 0u;
        try
        {
            uint frequency;
            if (channel <= 14)
            {
                if (channel < 14)
                {
                    frequency = (uint)(2407 + channel * 5);
                }
                else
                {
                    frequency = 2484u;
                }
            }
            else
            {
                frequency = (uint)(channel * 5 + 5000);
            }
            result = frequency;
        }
        catch (Exception)
        {
        }
        return result;
    }

    /// <summary>
    /// Convenience overload that never appends the extra 65.0 value.
    /// </summary>
    public static void CollectSignalValues(ushort[] values, List<double> target)
    {
        CollectSignalValues(values, target, false);
    }

    /// <summary>
    /// Appends each nonzero sample to target after clearing its top bit and halving it: 0x8050
    /// becomes 0x0050 = 80, then 40.0. A sample of 0x8000 passes the nonzero test and adds 0.0.
    /// With addMaximum, a fixed 65.0 is also appended. The whole target list, including entries it
    /// held before the call, is then sorted ascending. Exceptions are swallowed, and a null values
    /// array leaves target unchanged.
    /// </summary>
    public static void CollectSignalValues(ushort[] values, List<double> target, bool addMaximum)
    {
        try
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] > 0)
                {
                    target.Add((values[i] & 32767) * 0.5);
                }
            }
            if (addMaximum)
            {
                target.Add(65.0);
            }
            target.Sort(new Comparison<double>(CompareDoubles));
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Matches three BSS types exactly. Any other value, or an exception, gets the same fallback
    /// entry that DescribePhyType returns for 0.
    /// </summary>
    public static string DescribeBssType(Dot11BssType bssType)
    {
        string result;
        try
        {
            if (Dot11BssType.Infrastructure == bssType)
            {
                result = StringTable.aca(1626847527);
            }
            else if (Dot11BssType.Independent == bssType)
            {
                result = StringTable.aca(1626847498);
            }
            else if (Dot11BssType.Any == bssType)
            {
                result = StringTable.aca(1626847516);
            }
            else
            {
                result = StringTable.aca(1626847510);
            }
        }
        catch (Exception)
        {
            result = StringTable.aca(1626847510);
        }
        return result;
    }

    /// <summary>
    /// Compares for equality rather than testing bits. A value with several flags set therefore
    /// matches none of the four cases and returns the fallback, which is the same entry
    /// DescribeReasonCode gives code 0.
    /// </summary>
    public static string DescribeCapabilityFlag(CapabilityFlags flag)
    {
        string result;
        try
        {
            if ((CapabilityFlags)2u == flag)
            {
                result = StringTable.aca(1626847588);
            }
            else if ((CapabilityFlags)4u == flag)
            {
                result = StringTable.aca(1626847602);
            }
            else if ((CapabilityFlags)2147483648u == flag)
            {
                result = StringTable.aca(1626847581);
            }
            else if ((CapabilityFlags)1u == flag)
            {
                result = StringTable.aca(1626847651);
            }
            else
            {
                result = StringTable.aca(1626846286);
            }
        }
        catch (Exception)
        {
            result = StringTable.aca(1626846286);
        }
        return result;
    }

    /// <summary>
    /// Describes each PHY type in order through DescribePhyType into an array of the same length.
    /// phyTypes must not be null, because its Length is read before the try block and null throws
    /// to the caller.
    /// </summary>
    public static string[] DescribePhyTypes(Dot11PhyType[] phyTypes)
    {
        string[] array = new string[phyTypes.Length];
        try
        {
            for (int i = 0; i < phyTypes.Length; i++)
            {
                array[i] = DescribePhyType(phyTypes[i]);
            }
        }
        catch (Exception)
        {
        }
        return array;
    }

    /// <summary>
    /// Wraps each description between two StringTable markers and concatenates them, then tests
    /// that text for seven fixed substrings in a fixed order, appending one piece per match. The
    /// output order follows these checks rather than the input, and duplicates in the input add
    /// nothing extra. If the result ends with the rate-list separator, its last two characters are
    /// removed. On an exception the raw wrapped text is returned.
    /// </summary>
    public static string SummarizePhyStandards(Dot11PhyType[] phyTypes)
    {
        string result;
        string text = string.Empty;
        try
        {
            for (int i = 0; i < phyTypes.Length; i++)
            {
                text = text + StringTable.aca(1626847665) + DescribePhyType(phyTypes[i]) + StringTable.aca(1626847625);
            }
            result = string.Empty;
            if (text.Contains(StringTable.aca(1626847617)))
            {
                result += StringTable.aca(1626847643);
            }
            if (text.Contains(StringTable.aca(1626847637)))
            {
                result += StringTable.aca(1626847727);
            }
            if (text.Contains(StringTable.aca(1626847737)))
            {
                result += StringTable.aca(1626847731);
            }
            if (text.Contains(StringTable.aca(1626847693)))
            {
                result += StringTable.aca(1626847687);
            }
            if (text.Contains(StringTable.aca(1626847697)))
            {
                result += StringTable.aca(1626847274);
            }
            if (text.Contains(StringTable.aca(1626847271)))
            {
                result += StringTable.aca(1626847280);
            }
            if (text.Contains(StringTable.aca(1626847245)))
            {
                result += StringTable.aca(1626847238);
            }
            if (result.EndsWith(StringTable.aca(1626863249)))
            {
                result = result.Substring(0, result.Length - 2);
            }
        }
        catch (Exception)
        {
            result = text;
        }
        return result;
    }

    /// <summary>
    /// Turns a PHY name back into a number. The names DescribePhyType returns for enum values 4–10
    /// parse to 1–7, three lower. Two different names both give 8, no name gives 9, and further
    /// names give 10–27. Anything unmatched, including null, gives 99.
    /// </summary>
    public static int ParsePhyTypeCode(string code)
    {
        int result;
        try
        {
            if (code == StringTable.aca(1626847251))
            {
                result = 1;
            }
            else if (code == StringTable.aca(1626851247))
            {
                result = 2;
            }
            else if (code == StringTable.aca(1626847339))
            {
                result = 3;
            }
            else if (code == StringTable.aca(1626847331))
            {
                result = 4;
            }
            else if (code == StringTable.aca(1626847355))
            {
                result = 5;
            }
            else if (code == StringTable.aca(1626847346))
            {
                result = 6;
            }
            else if (code == StringTable.aca(1626847309))
            {
                result = 7;
            }
            else if (code == StringTable.aca(1626847300))
            {
                result = 8;
            }
            else if (code == StringTable.aca(1626847314))
            {
                result = 8;
            }
            else if (code == StringTable.aca(1626847397))
            {
                result = 10;
            }
            else if (code == StringTable.aca(1626847368))
            {
                result = 11;
            }
            else if (code == StringTable.aca(1626847379))
            {
                result = 12;
            }
            else if (code == StringTable.aca(1626847486))
            {
                result = 13;
            }
            else if (code == StringTable.aca(1626847435))
            {
                result = 14;
            }
            else if (code == StringTable.aca(1626847449))
            {
                result = 15;
            }
            else if (code == StringTable.aca(1626849067))
            {
                result = 16;
            }
            else if (code == StringTable.aca(1626849073))
            {
                result = 17;
            }
            else if (code == StringTable.aca(1626849051))
            {
                result = 18;
            }
            else if (code == StringTable.aca(1626849044))
            {
                result = 19;
            }
            else if (code == StringTable.aca(1626849125))
            {
                result = 20;
            }
            else if (code == StringTable.aca(1626849142))
            {
                result = 21;
            }
            else if (code == StringTable.aca(1626849119))
            {
                result = 22;
            }
            else if (code == StringTable.aca(1626849195))
            {
                result = 23;
            }
            else if (code == StringTable.aca(1626849211))
            {
                result = 24;
            }
            else if (code == StringTable.aca(1626849167))
            {
                result = 25;
            }
            else if (code == StringTable.aca(1626849178))
            {
                result = 26;
            }
            else if (code == StringTable.aca(1626849261))
            {
                result = 27;
            }
            else
            {
                result = 99;
            }
        }
        catch (Exception)
        {
            result = 99;
        }
        return result;
    }

    /// <summary>
    /// Maps enum values 4–10 to names and 0 to the fallback entry shared with DescribeBssType.
    /// Values 1–3 and every value above 10 return empty text.
    /// </summary>
    public static string DescribePhyType(Dot11PhyType phyType)
    {
        string result;
        try
        {
            // Casting through uint and then int keeps the switch on int. An enum value above
            // int.MaxValue becomes negative and lands in default.
            int value = (int)(uint)phyType;
            switch (value)
            {
                case 0:
                    result = StringTable.aca(1626847510);
                    break;
                case 1:
                case 2:
                case 3:
                    result = string.Empty;
                    break;
                case 4:
                    result = StringTable.aca(1626847251);
                    break;
                case 5:
                    result = StringTable.aca(1626851247);
                    break;
                case 6:
                    result = StringTable.aca(1626847339);
                    break;
                case 7:
                    result = StringTable.aca(1626847331);
                    break;
                case 8:
                    result = StringTable.aca(1626847355);
                    break;
                case 9:
                    result = StringTable.aca(1626847346);
                    break;
                case 10:
                    result = StringTable.aca(1626847309);
                    break;
                default:
                    result = string.Empty;
                    break;
            }
        }
        catch (Exception)
        {
            result = string.Empty;
        }
        return result;
    }

    /// <summary>
    /// Writes the bytes in reverse order, last byte first, each formatted with a StringTable format
    /// string, after a StringTable prefix. Bytes {A, B} therefore appear as B then A. There is no
    /// catch, so a null array throws.
    /// </summary>
    public static string ToHexString(byte[] data)
    {
        StringBuilder stringBuilder = new StringBuilder();
        for (int i = data.Length - 1; i >= 0; i--)
        {
            stringBuilder.Append(data[i].ToString(StringTable.aca(1626851277)));
        }
        return StringTable.aca(1626849272) + stringBuilder.ToString();
    }

    public static string FormatYesNo(bool value)
    {
        string result = value ? StringTable.aca(1626849227) : StringTable.aca(1626849267);
        return result;
    }

    /// <summary>
    /// Comparison that CollectSignalValues uses to sort ascending. NaN fails both tests and so
    /// compares equal to every value.
    /// </summary>
    private static int CompareDoubles(double left, double right)
    {
        int result;
        try
        {
            if (left > right)
            {
                result = 1;
            }
            else if (left < right)
            {
                result = -1;
            }
            else
            {
                result = 0;
            }
        }
        catch (Exception)
        {
            result = 0;
        }
        return result;
    }
}
