/// <summary>
/// Holds a cached string resource.
/// </summary>
public sealed class ResourceStrings
{
	public ResourceStrings()
	{
	}

	private static string resourceText = StringTable.aca(1626812021);
}
