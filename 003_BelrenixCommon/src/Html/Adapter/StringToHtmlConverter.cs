/*
 * Sanitizes HTML with default HtmlSanitizer rules and then turns every newline into a <br /> tag.
 */
using Ganss.Xss;

namespace Belrenix.Common.Html.Adapter;

public static class StringToHtmlConverter
{
    public static string Convert(string s)
    {
        var sanitizer = new HtmlSanitizer();
        string clean = sanitizer.Sanitize(s);
        // Breaks are added after sanitizing, so the sanitizer never filters them.
        clean = clean.Replace("\n", "<br />");
        return clean;
    }
}
