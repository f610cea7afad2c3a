/*
 * Decimal, Percentage and Integer have no EnumMember text; Decimal is ordinal 0 and so the
 * default.
 */
namespace Belrenix.Api.Models
{
  public enum NumberFormat
  {
    Decimal,
    Percentage,
    Integer
  }
}
