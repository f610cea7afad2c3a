/*
 * Holds the relative argument-type marker and an exact, case-sensitive check against it.
 */
namespace Belrenix.Api.Models
{
  public static class FilterArgumentType
  {
    public static bool isRelativeArgument(string? argumentType)
    {
      return argumentType != null && argumentType == Relative;
    }

    public const string Relative = "relative";
  }
}
