/*
 * A Regex built from a wildcard pattern. ToPattern escapes the pattern so every regex
 * metacharacter is literal, swaps two substrings of the escaped text for string-table
 * replacements, and wraps the result in a string-table prefix and suffix.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

public sealed class WildcardRegex : Regex
{
    public WildcardRegex(string pattern)
        : base(ToPattern(pattern))
    {
    }

    public WildcardRegex(string pattern, RegexOptions options)
        : base(ToPattern(pattern), options)
    {
    }

    public static string ToPattern(string pattern)
    {
        string result = StringTable.aca(1626842822) + Regex.Escape(pattern).Replace(StringTable.aca(1626842846), StringTable.aca(1626842409)).Replace(StringTable.aca(1626842400), StringTable.aca(1626842427)) + StringTable.aca(1626842419);
        return result;
    }

    /// <summary>
    /// Appends a string-table token when the pattern lacks it, then matches case-insensitively. Any
    /// exception, such as one from a null pattern or a null input, returns false.
    /// </summary>
    public static bool IsWildcardMatch(string pattern, string input)
    {
        try
        {
            if (!pattern.Contains(StringTable.aca(1626842379)))
            {
                pattern += StringTable.aca(1626842379);
            }

            WildcardRegex dosWildCard = new WildcardRegex(pattern, RegexOptions.IgnoreCase);
            bool result = dosWildCard.IsMatch(input);
            return result;
        }
        catch { }

        return false;
    }
}
