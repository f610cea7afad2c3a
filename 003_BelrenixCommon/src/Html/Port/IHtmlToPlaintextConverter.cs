/*
 * A single-method contract for converting HTML to plaintext, so callers depend on this interface
 * rather than on an implementation.
 */
namespace Belrenix.Common.Html.Port;

public interface IHtmlToPlaintextConverter
{
    /// <summary>
    /// Converts the provided <paramref name="htmlContent"/> into plaintext.
    /// </summary>
    /// <param name="htmlContent">the original html content to convert into plaintext.</param>
    /// <returns>The <paramref name="htmlContent"/> converted into plaintext.</returns>
    string Convert(string htmlContent);
}
