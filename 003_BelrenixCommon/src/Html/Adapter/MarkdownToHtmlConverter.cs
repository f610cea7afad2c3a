/*
 * Renders Markdown with Markdig's advanced extensions, building a fresh pipeline on every call,
 * then sanitizes the result and turns newlines into breaks.
 */
using Markdig;

namespace Belrenix.Common.Html.Adapter;

public static class MarkdownToHtmlConverter
{
    public static string Convert(string markdownContent)
    {
        string html = Markdig.Markdown.ToHtml(markdownContent, new MarkdownPipelineBuilder().UseAdvancedExtensions().Build());
        return StringToHtmlConverter.Convert(html);
    }
}
