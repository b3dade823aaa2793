using System.Text;

/// <summary>The parts of BeaconInfo (src/Decoding/BeaconInfo.cs) that its file lacks.</summary>
public sealed partial class BeaconInfo
{
	/// <summary>
	/// The id hash of a BSS, the same in every run (FNV-1a over UTF-8): annotations, the selected network and
	/// recordings keep it across restarts.
	/// </summary>
	private static int StableHash(string text)
	{
		uint hash = 2166136261;
		foreach (byte b in Encoding.UTF8.GetBytes(text))
		{
			hash = (hash ^ b) * 16777619;
		}
		return (int)hash;
	}

	private sealed partial class FilterCache
	{
		// The rate tables hold 0.0 for MCS/NSS/width combinations that do not exist.
		public bool AcceptHtRate(double rate) => rate > 0;

		public bool AcceptVhtRate(double rate) => rate > 0;

		public bool AcceptHeRate(double rate) => rate > 0;
	}
}
