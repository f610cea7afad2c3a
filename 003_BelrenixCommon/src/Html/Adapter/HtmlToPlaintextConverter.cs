/*
 * Turns HTML into plain text. It parses the input with HtmlAgilityPack and walks the node tree
 * depth-first, writing into a StringWriter. Text nodes are written with their entities decoded,
 * except text inside script or style. Each p or br element writes CRLF before its children.
 * Comments and other node types write nothing.
 */
using HtmlAgilityPack;

namespace Belrenix.Common.Html.Adapter;

public class HtmlToPlaintextConverter : Port.IHtmlToPlaintextConverter
{
    // Refer below resource from the official github repository of HtmlAgilityPack.
    // https://github.com/zzzprojects/html-agility-pack/blob/master/src/HtmlAgilityPack.Samples/ConvertToText.cs
    public string Convert(string htmlContent)
    {
        var document = new HtmlDocument();
        document.LoadHtml(htmlContent);

        using StringWriter sw = new StringWriter();
        ConvertTo(document.DocumentNode, sw);
        sw.Flush();

        return sw.ToString();
    }

    private void ConvertContentTo(HtmlNode node, TextWriter outText)
    {
        foreach (HtmlNode subnode in node.ChildNodes)
        {
            ConvertTo(subnode, outText);
        }
    }

    private void ConvertTo(HtmlNode node, TextWriter outText)
    {
        switch (node.NodeType)
        {
            case HtmlNodeType.Document:
                ConvertContentTo(node, outText);
                break;
            case HtmlNodeType.Text:
                // Only text whose direct parent is script or style is dropped; text nested deeper
                // inside them is still written.
                var parentName = node.ParentNode.Name;
                if ((parentName == "script") || (parentName == "style"))
                    break;

                string? html = ((HtmlTextNode)node).Text;

                if (HtmlNode.IsOverlappedClosingElement(html))
                    break;

                // Whitespace-only nodes, such as indentation between tags, are dropped, but text
                // with content keeps its surrounding spaces.
                if (html.Trim().Length > 0)
                {
                    outText.Write(HtmlEntity.DeEntitize(html));
                }
                break;
            case HtmlNodeType.Element:
                switch (node.Name)
                {
                    // The line break comes before the paragraph's content, so <p>a</p><p>b</p>
                    // yields "\r\na\r\nb".
                    case "p":
                        outText.Write("\r\n");
                        break;
                    case "br":
                        outText.Write("\r\n");
                        break;
                }

                if (node.HasChildNodes)
                {
                    ConvertContentTo(node, outText);
                }
                break;
        }
    }
}
