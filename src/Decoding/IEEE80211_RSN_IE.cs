/*
 * Decodes an RSN element whose layout depends on its own counts. After a 2-byte version and a
 * 4-byte group cipher suite come a 2-byte pairwise count, that many 4-byte suites, a 2-byte AKM
 * count, that many 4-byte suites, 2 capability bytes, an optional PMKID list and a group
 * management suite. Each property recomputes its offset from the counts before it, reads only when
 * the data reaches far enough, otherwise returns null, and caches what it reads. Later properties
 * call earlier ones, so a missing count makes every field after it null. Suite wrappers split four
 * bytes into an OUI string and a type byte.
 */
using System;
using System.Collections;

public static class RsnElements
{
	public class ieee80211_rsne
	{
		public InformationElements.InformationElement Information_Element;

		public BitArray bits;

		private int? version;

		private GroupDataCipherSuiteField groupDataCipherSuite;

		private int? pairwiseCipherSuiteCount;

		private PairwiseCipherSuiteListField pairwiseCipherSuiteList;

		private int? akmSuiteCount;

		private AkmSuiteListField akmSuiteList;

		private RsnCapabilitiesField rsnCapabilities;

		private CipherSuiteField groupManagementCipherSuite;

		public int? Version
		{
			get
			{
				if (!version.HasValue && Information_Element.ItsData.Length >= 2)
				{
					// BitConverter uses host byte order. On a little-endian host, bytes 01 00 give
					// version 1.
					version = BitConverter.ToInt16(Information_Element.ItsData, 0);
				}
				return version;
			}
		}

		public GroupDataCipherSuiteField GroupDataCipherSuite
		{
			get
			{
				// 4 + 2 is the group suite plus the version field, so bytes 2–5 must exist.
				if (groupDataCipherSuite == null && Information_Element.ItsData.Length >= 4 + 2)
				{
					groupDataCipherSuite = new GroupDataCipherSuiteField(WlanHelpers.SliceBytes(Information_Element.ItsData, 2, 4));
				}
				return groupDataCipherSuite;
			}
		}

		public int? PairwiseCipherSuiteCount
		{
			get
			{
				if (!pairwiseCipherSuiteCount.HasValue && Information_Element.ItsData.Length >= 4 + 4)
				{
					// The count sits at offset 6, after version and group suite. ToUInt16 keeps
					// counts above 32767 non-negative.
					pairwiseCipherSuiteCount = BitConverter.ToUInt16(Information_Element.ItsData, 4 + 2);
				}
				return pairwiseCipherSuiteCount;
			}
		}

		public PairwiseCipherSuiteListField PairwiseCipherSuiteList
		{
			get
			{
				if (pairwiseCipherSuiteList == null && PairwiseCipherSuiteCount.HasValue)
				{
					// Example: a count of 2 needs 8 + 8 = 16 bytes, with the suites at offsets
					// 8–15.
					int num = 4 + 4;
					int num2 = 4 * PairwiseCipherSuiteCount.Value;
					if (Information_Element.ItsData.Length >= num + num2)
					{
						pairwiseCipherSuiteList = new PairwiseCipherSuiteListField(WlanHelpers.SliceBytes(Information_Element.ItsData, num, num2));
					}
				}
				return pairwiseCipherSuiteList;
			}
		}

		public int? AKMSuiteCount
		{
			get
			{
				if (!akmSuiteCount.HasValue && PairwiseCipherSuiteCount.HasValue)
				{
					// With one pairwise suite, the AKM count starts at 8 + 4 = 12 and needs bytes
					// 12–13.
					int num = 4 + 4 + 4 * PairwiseCipherSuiteCount.Value;
					if (Information_Element.ItsData.Length >= num + 2)
					{
						akmSuiteCount = BitConverter.ToUInt16(Information_Element.ItsData, num);
					}
				}
				return akmSuiteCount;
			}
		}

		public AkmSuiteListField AKMSuiteList
		{
			get
			{
				if (akmSuiteList == null && AKMSuiteCount.HasValue)
				{
					// The final + 2 steps over the AKM count itself to reach the first AKM suite.
					int num = 4 + 4 + 4 * PairwiseCipherSuiteCount.Value + 2;
					int num2 = 4 * AKMSuiteCount.Value;
					if (Information_Element.ItsData.Length >= num + num2)
					{
						akmSuiteList = new AkmSuiteListField(WlanHelpers.SliceBytes(Information_Element.ItsData, num, num2));
					}
				}
				return akmSuiteList;
			}
		}

		public RsnCapabilitiesField RSNCapabilities
		{
			get
			{
				if (rsnCapabilities == null && AKMSuiteCount.HasValue)
				{
					// Example: one pairwise and one AKM suite give 8 + 4 + 2 + 4 = 18, so the
					// capabilities occupy bytes 18–19.
					int num = 4 + 4 + 4 * PairwiseCipherSuiteCount.Value + 2 + 4 * AKMSuiteCount.Value;
					if (Information_Element.ItsData.Length >= num + 2)
					{
						rsnCapabilities = new RsnCapabilitiesField(WlanHelpers.SliceBytes(Information_Element.ItsData, num, 2));
					}
				}
				return rsnCapabilities;
			}
		}

		public CipherSuiteField GroupManagementCipherSuite
		{
			get
			{
				if (groupManagementCipherSuite == null && AKMSuiteCount.HasValue)
				{
					// The trailing + 2 skips the capability bytes, so num now points at the PMKID
					// count, when one is present.
					int num = 4 + 4 + 4 * PairwiseCipherSuiteCount.Value + 2 + 4 * AKMSuiteCount.Value + 2;
					if (Information_Element.ItsData.Length >= num + 2)
					{
						// Skips the count and 16 bytes per PMKID. For example, a count of 1 moves
						// num forward by 18 before the suite is read.
						num += 2 + 16 * BitConverter.ToUInt16(Information_Element.ItsData, num);
					}
					if (Information_Element.ItsData.Length >= num + 4)
					{
						groupManagementCipherSuite = new CipherSuiteField(WlanHelpers.SliceBytes(Information_Element.ItsData, num, 4));
					}
				}
				return groupManagementCipherSuite;
			}
		}

		public ieee80211_rsne(InformationElements.InformationElement ie)
		{
			Information_Element = ie;
			bits = WlanHelpers.ToBitArray(Information_Element.ItsData);
		}
	}

	public sealed class GroupDataCipherSuiteField
	{
		public BitArray Bits;

		public byte[] Octets;

		private string oui;

		private int? suiteType;

		public GroupDataCipherSuiteField(byte[] data)
		{
			Octets = data;
			Bits = WlanHelpers.ToBitArray(Octets);
		}

		/// <summary>The suite's OUI as "00-0F-AC".</summary>
		public string Oui() => oui ?? (oui = BitConverter.ToString(Octets, 0, 3));

		/// <summary>
		/// Byte 3 follows the three OUI bytes. It is cached as an int on first call, and four
		/// octets are required.
		/// </summary>
		public int? SuiteType() => suiteType ?? (suiteType = Octets[3]);
	}

	public sealed class CipherSuiteField
	{
		public BitArray Bits;

		public byte[] Octets;

		private string oui;

		private int? suiteType;

		public CipherSuiteField(byte[] data)
		{
			Octets = data;
			Bits = WlanHelpers.ToBitArray(Octets);
		}

		/// <summary>The suite's OUI as "00-0F-AC".</summary>
		public string Oui() => oui ?? (oui = BitConverter.ToString(Octets, 0, 3));

		public int? SuiteType() => suiteType ?? (suiteType = Octets[3]);
	}

	public sealed class AkmSuiteListField
	{
		public byte[] Octets;

		private CipherSuiteField[] suites;

		public AkmSuiteListField(byte[] data)
		{
			Octets = data;
		}

		public CipherSuiteField[] List
		{
			get
			{
				if (suites == null)
				{
					// Integer division drops any trailing partial suite. For example, 9 bytes
					// yield two suites, and the ninth byte is ignored.
					suites = new CipherSuiteField[Octets.Length / 4];
					for (int i = 0; i < Octets.Length / 4; i++)
					{
						suites[i] = new CipherSuiteField(WlanHelpers.SliceBytes(Octets, i * 4, 4));
					}
				}
				return suites;
			}
		}
	}

	public sealed class RsnCapabilitiesField
	{
		public BitArray Bits;

		public byte[] Octets;

		private int? ptksaReplayCounter;

		private int? gtksaReplayCounter;

		private int? managementFrameProtection;

		public RsnCapabilitiesField(byte[] data)
		{
			Octets = data;
			Bits = WlanHelpers.ToBitArray(Octets);
		}

		/// <summary>Management frame protection required.</summary>
		public bool MfpRequired() => Bits[6];

		/// <summary>Management frame protection capable.</summary>
		public bool MfpCapable() => Bits[7];
	}

	public sealed class PairwiseCipherSuiteListField
	{
		public byte[] Octets;

		private CipherSuiteField[] suites;

		public PairwiseCipherSuiteListField(byte[] data)
		{
			Octets = data;
		}

		public CipherSuiteField[] List
		{
			get
			{
				if (suites == null)
				{
					// Same splitting as the AKM list: one four-byte wrapper per whole group, built
					// once and cached.
					suites = new CipherSuiteField[Octets.Length / 4];
					for (int i = 0; i < Octets.Length / 4; i++)
					{
						suites[i] = new CipherSuiteField(WlanHelpers.SliceBytes(Octets, i * 4, 4));
					}
				}
				return suites;
			}
		}
	}
}
