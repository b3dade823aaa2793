/// <summary>
/// Exposes the current channel as the first byte of a wrapped information element's data, read on
/// first access and then cached in a nullable field.
/// </summary>
public static class PhyParameters
{
	public class ieee80211_ds_parameters
	{
		public InformationElements.InformationElement Information_Element;

		private int? currentChannel;

		public int? CurrentChannel
		{
			get
			{
				if (!currentChannel.HasValue)
				{
					currentChannel = WlanHelpers.SliceBytes(Information_Element.ItsData, 0, 1)[0];
				}
				return currentChannel;
			}
		}

		public ieee80211_ds_parameters(InformationElements.InformationElement ie)
		{
			Information_Element = ie;
		}
	}
}
