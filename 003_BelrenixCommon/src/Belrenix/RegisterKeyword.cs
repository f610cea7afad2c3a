namespace Belrenix;

public static class RegisterKeyword
{
    /// <summary>
    /// Use for an element that includes vendor information (e.g. an ElementData element or group)
    /// </summary>
    public static string VENDOR = "vendor";
    public static string RISK = "risk";
}
