/*
 * Decodes an MU EDCA Parameter Set element on demand. Byte 0 of the data is the element ID
 * extension, byte 1 a QoS information octet, and four three-byte access-category records follow at
 * offsets 2, 5, 8 and 11 for best effort, background, video and voice. Each getter slices its
 * bytes once and caches the wrapper, so repeated reads return the same instance. Each record
 * splits into an ACI/AIFSN octet decoded into bit fields, plus two octets returned raw.
 */
using System.Collections;

public static class MuEdcaParameters
{
	public class ieee80211_mu_edca_parameter_set
	{
		public InformationElements.InformationElement Information_Element;

		private int? elementId;

		private QosInformationField qosInformation;

		private AcParameterField acBestEffort;

		private AcParameterField acBackground;

		private AcParameterField acVideo;

		private AcParameterField acVoice;

		public int? elementIdExtension
		{
			get
			{
				// Reads byte 0 only when the data is non-empty. An empty element leaves the value
				// null, and the check runs again on every access.
				if (!elementId.HasValue && Information_Element.ItsData.Length > 0)
				{
					elementId = Information_Element.ItsData[0];
				}
				return elementId;
			}
		}

		public QosInformationField ieee80211_mu_edca_parameter_set_qos_information
		{
			get
			{
				if (qosInformation == null)
				{
					qosInformation = new QosInformationField(WlanHelpers.SliceBytes(Information_Element.ItsData, 1, 1));
				}
				return qosInformation;
			}
		}

		public AcParameterField muac_be
		{
			get
			{
				if (acBestEffort == null)
				{
					// Best effort takes bytes 2–4, after the extension byte and the QoS byte.
					acBestEffort = new AcParameterField(WlanHelpers.SliceBytes(Information_Element.ItsData, 2, 3));
				}
				return acBestEffort;
			}
		}

		public AcParameterField muac_bk
		{
			get
			{
				if (acBackground == null)
				{
					// 5 = 2 + 3, so this record starts right after the best-effort record.
					acBackground = new AcParameterField(WlanHelpers.SliceBytes(Information_Element.ItsData, 5, 3));
				}
				return acBackground;
			}
		}

		public AcParameterField muac_vi
		{
			get
			{
				if (acVideo == null)
				{
					// 8 = 2 + 2 × 3, the third three-byte record.
					acVideo = new AcParameterField(WlanHelpers.SliceBytes(Information_Element.ItsData, 8, 3));
				}
				return acVideo;
			}
		}

		public AcParameterField muac_vo
		{
			get
			{
				if (acVoice == null)
				{
					// 11 = 2 + 3 × 3, so a complete set spans bytes 0 through 13, 14 bytes in all.
					acVoice = new AcParameterField(WlanHelpers.SliceBytes(Information_Element.ItsData, 11, 3));
				}
				return acVoice;
			}
		}

		public ieee80211_mu_edca_parameter_set(InformationElements.InformationElement ie)
		{
			Information_Element = ie;
		}
	}

	public sealed class QosInformationField
	{
		public BitArray Bits;

		public byte[] Octets;

		public QosInformationField(byte[] data)
		{
			Octets = data;
			Bits = WlanHelpers.ToBitArray(Octets);
		}

		/// <summary>
		/// Bits 0–3 form the update count, below the Q-Ack flag at bit 4.
		/// </summary>
		public int EdcaParameterSetUpdateCount() => WlanHelpers.BitsToFirstByte(Bits, 0, 4);

		public bool QAck() => Bits[4];

		public bool QueueRequest() => Bits[5];

		public bool TxopRequest() => Bits[6];

		public bool Reserved() => Bits[7];
	}

	public sealed class AcParameterField
	{
		public BitArray Bits;

		public byte[] Octets;

		/// <summary>
		/// Filled by the first AciAifsn call and reused after that. The constructor leaves it null.
		/// </summary>
		private MuEdcaOctetField ecwField;

		public AcParameterField(byte[] data)
		{
			Octets = data;
			Bits = WlanHelpers.ToBitArray(Octets);
		}

		/// <summary>ACI/AIFSN octet.</summary>
		public MuEdcaOctetField AciAifsn() => ecwField ?? (ecwField = new MuEdcaOctetField(WlanHelpers.SliceBytes(Octets, 0, 1)));

		/// <summary>ECWmin/ECWmax octet.</summary>
		public byte EcwMinMax() => Octets[1];

		/// <summary>MU EDCA timer.</summary>
		public byte MuEdcaTimer() => Octets[2];
	}

	public sealed class MuEdcaOctetField
	{
		public BitArray Bits;

		public byte[] Octets;

		public MuEdcaOctetField(byte[] data)
		{
			Octets = data;
			Bits = WlanHelpers.ToBitArray(Octets);
		}

		public int Aifsn() => WlanHelpers.BitsToFirstByte(Bits, 0, 4);

		public bool Acm() => Bits[4];

		/// <summary>
		/// ACI is the two bits 5–6, between the ACM flag at bit 4 and the reserved bit 7. AIFSN
		/// uses bits 0–3.
		/// </summary>
		public int Aci() => WlanHelpers.BitsToFirstByte(Bits, 5, 2);

		public bool Reserved() => Bits[7];
	}
}
