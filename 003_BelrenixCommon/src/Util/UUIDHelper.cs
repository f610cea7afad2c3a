/*
 * Turns a string into a repeatable Guid by hashing its UTF-8 bytes with MD5, whose 16-byte digest
 * exactly fills a Guid.
 */
using System.Security.Cryptography;
using System.Text;

namespace Belrenix.Common.Util;

public static class UUIDHelper
{
    public const string Pattern = "[0-9A-Fa-f]{8}-([0-9A-Fa-f]{4}-){3}[0-9A-Fa-f]{12}";

    public static Guid CreateDeterministicGuid(string input)
    {
        using var md5 = MD5.Create();
        var inputBytes = Encoding.UTF8.GetBytes(input);
        var hashBytes = md5.ComputeHash(inputBytes);
        return new Guid(hashBytes);
    }
}
