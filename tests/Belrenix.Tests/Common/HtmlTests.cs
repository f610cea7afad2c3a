/*
 * Checks the three HTML converters: HTML to plain text, plain text to sanitized HTML, and Markdown
 * to sanitized HTML.
 */
using Belrenix.Common.Html.Adapter;
using Xunit;

namespace Belrenix.Tests.Common;

public class HtmlTests
{
    [Fact]
    public void HtmlToPlaintextKeepsDecodedTextAndBreaksOnly()
    {
        var html = "<p>a &amp; b</p>\n  <script>x()</script><style>p{}</style><!-- c --><p>c<br>d</p>";

        // Script, style, comments and whitespace-only text are dropped and entities are decoded.
        // Each paragraph and br starts a new CRLF line, which is why the output opens with one.
        Assert.Equal("\r\na & b\r\nc\r\nd", new HtmlToPlaintextConverter().Convert(html));
    }

    [Fact]
    public void StringToHtmlSanitizesThenBreaksLines()
    {
        // The script element and the onclick attribute are stripped, and the newline becomes <br
        // />.
        Assert.Equal("<b>x</b><br />y", StringToHtmlConverter.Convert("<script>alert(1)</script><b onclick=\"e()\">x</b>\ny"));
    }

    [Fact]
    public void MarkdownToHtmlRendersExtensionsAndSanitizes()
    {
        var html = MarkdownToHtmlConverter.Convert("**bold** ~~old~~\n\n<script>x</script>");

        Assert.Equal("<p><strong>bold</strong> <del>old</del></p><br /><br />", html);
    }
}
