/*
 * Returns a file name's extension lowercased and without its dot, so "Report.PDF" gives "pdf"; no
 * extension gives empty.
 */
namespace Belrenix.Common.Util;

public static class FileHelper
{
    public static string GetExtension(string filename)
    {
        var extension = Path.GetExtension(filename);

        if (string.IsNullOrEmpty(extension))
        {
            return string.Empty;
        }

        return extension[1..].ToLowerInvariant();
    }
}
