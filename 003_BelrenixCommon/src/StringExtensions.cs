using System.Text.RegularExpressions;

namespace Belrenix.Common;

public static class StringExtensions
{
    private static readonly Regex s_consecutiveWhitespaceRegex = new(@"\s+", RegexOptions.Compiled);

    public static string CollapseWhitespace(this string str)
    {
        return s_consecutiveWhitespaceRegex.Replace(str.Trim(), " ");
    }

    /// <summary>
    /// Double-quotes this identifier, quoting each period-delimited segment separately
    /// </summary>
    ///
    /// <example>
    /// <code>
    /// string table = "my_catalog.my_database.my_table";
    /// string quoted = table.QuoteIdentifier();
    /// Console.WriteLine(quoted);
    ///
    /// // Output:
    /// // "my_catalog"."my_database"."my_table"
    /// </code>
    /// </example>
    public static string QuoteIdentifier(this string str)
    {
        string[] segments = str.Split('.');
        return string.Join('.', segments
              .Select(segment =>  @"""" + segment.Trim().Replace(@"""", @"""""") + @""""));
    }
}
