/*
 * Decodes an SSID element's bytes as UTF-8 once and caches the text. An empty result, or one equal
 * to a string from the table, is returned as an empty string.
 */
using System.Text;

public static class SsidElements
{
	public class ieee80211_ssid
	{
		public byte[] data;

		private string ssid;

		public string SSID
		{
			get
			{
				if (ssid == null)
				{
					ssid = Encoding.UTF8.GetString(data, 0, data.Length);
					ssid = ((!string.IsNullOrEmpty(ssid) && !ssid.Equals(StringTable.aca(1626851816))) ? ssid : string.Empty);
				}
				return ssid;
			}
		}

		public ieee80211_ssid(InformationElements.InformationElement ie)
		{
			data = ie.ItsData;
		}
	}
}
