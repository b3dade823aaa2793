using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Vendor names by OUI (the first three bytes of a MAC address), read from the file oui.txt in the data folder, in the
/// format of IEEE's OUI registry ("00-50-F2   (hex)		Microsoft Corp."). An address whose OUI the file lacks, or a
/// missing file, gives an empty name.
/// </summary>
public sealed class ProfileStore
{
    private const string RegistryFileName = "oui.txt";

    private readonly string registryFile;
    private Dictionary<int, string> vendors;

    public ProfileStore(string dataFolder)
    {
        registryFile = Path.Combine(dataFolder, RegistryFileName);
    }

    public string LookupVendor(MacAddress address)
    {
        if (address == null || address.Length < 3)
        {
            return string.Empty;
        }
        vendors ??= Load(registryFile);
        return vendors.TryGetValue((address[0] << 16) | (address[1] << 8) | address[2], out string name) ? name : string.Empty;
    }

    public string ResolveName(MacAddress address) => LookupVendor(address);

    public string GetVendor(MacAddress address) => LookupVendor(address);

    private static Dictionary<int, string> Load(string file)
    {
        Dictionary<int, string> table = new Dictionary<int, string>();
        if (!File.Exists(file))
        {
            return table;
        }
        foreach (string line in File.ReadLines(file))
        {
            int marker = line.IndexOf("(hex)", StringComparison.Ordinal);
            if (marker < 8)
            {
                continue;
            }
            string prefix = line.Substring(0, 8).Replace("-", string.Empty);
            if (prefix.Length == 6 && int.TryParse(prefix, System.Globalization.NumberStyles.HexNumber, null, out int oui))
            {
                table.TryAdd(oui, line.Substring(marker + 5).Trim());
            }
        }
        return table;
    }
}
