/*
 * Both components lack EnumMember text, so serializers fall back to the names or to ordinals 0 and
 * 1.
 */
namespace Belrenix.Api.Models
{
  public enum FilterArgumentResultComponent
  {
    Selector,
    Operand,
  };
}
