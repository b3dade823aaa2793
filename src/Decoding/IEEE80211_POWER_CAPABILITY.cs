/// <summary>
/// Reads a Power Capability element's first two bytes as the minimum and maximum transmit power.
/// Each byte is reinterpreted as a signed value and cached once read, and a byte the data lacks
/// leaves its value null.
/// </summary>
public static class PowerCapabilities
{
	public class ieee80211_power_capability
	{
		public InformationElements.InformationElement Information_Element;

		private int? minimumTransmitPower;

		private int? maximumTransmitPower;

		public int? MinimumTransmitPowerCapability
		{
			get
			{
				if (!minimumTransmitPower.HasValue && Information_Element.ItsData.Length > 0)
				{
					// The sbyte cast makes a raw 0xFE read as -2 rather than 254.
					minimumTransmitPower = (sbyte)Information_Element.ItsData[0];
				}
				return minimumTransmitPower;
			}
		}

		public int? MaximumTransmitPowerCapability
		{
			get
			{
				// Needs at least two bytes. Shorter data leaves the maximum null and re-checks on
				// each access.
				if (!maximumTransmitPower.HasValue && Information_Element.ItsData.Length > 1)
				{
					maximumTransmitPower = (sbyte)Information_Element.ItsData[1];
				}
				return maximumTransmitPower;
			}
		}

		public ieee80211_power_capability(InformationElements.InformationElement ie)
		{
			Information_Element = ie;
		}
	}
}
