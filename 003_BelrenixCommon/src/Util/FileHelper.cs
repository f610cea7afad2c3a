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

        var folderName = extension[1..];

        return folderName.ToLowerInvariant();
    }
}
