/// <summary>
/// Holds a cached string resource.
/// </summary>
public sealed class ResourceStrings
{
	public ResourceStrings()
	{
	}

	private static string resourceText = StringTable.aca(1626812021);

	public static string aca(int id) => StringTable.Get(id);

	public static string Get(int id) => StringTable.Get(id);

	public static string GetString(int id) => StringTable.Get(id);
}
