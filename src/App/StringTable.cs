using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Every text of the program by its id, read from the embedded data file StringTable.txt
/// (one "id TAB text" line each; \t, \n, \r, \0 and \\ are escaped).
/// </summary>
public static class StringTable
{
    private static readonly Dictionary<int, string> texts = Load();

    private static Dictionary<int, string> Load()
    {
        Dictionary<int, string> table = new Dictionary<int, string>();
        using Stream stream = typeof(StringTable).Assembly.GetManifestResourceStream("StringTable.txt");
        using StreamReader reader = new StreamReader(stream, Encoding.UTF8);
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            int tab = line.IndexOf('\t');
            if (tab > 0 && int.TryParse(line.Substring(0, tab), out int id))
            {
                table.Add(id, Unescape(line.Substring(tab + 1)));
            }
        }
        return table;
    }

    private static string Unescape(string text)
    {
        if (text.IndexOf('\\') < 0)
        {
            return text;
        }
        StringBuilder result = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '\\' && i + 1 < text.Length)
            {
                char next = text[++i];
                result.Append(next switch { 't' => '\t', 'n' => '\n', 'r' => '\r', '0' => '\0', _ => next });
            }
            else
            {
                result.Append(text[i]);
            }
        }
        return result.ToString();
    }

    /// <summary>The text of an id; an unknown id gives "#id", which is safe in a format string.</summary>
    public static string Get(int id)
    {
        return texts.TryGetValue(id, out string text) ? text : "#" + id;
    }

    public static string aca(int id) => Get(id);

    public static string GetString(int id) => Get(id);
}
