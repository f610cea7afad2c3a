/*
 * Selector of a filter argument or function parameter. Every member reaches the filter as its
 * EnumMember text through EnumHelper.GetEnumName, so each member needs one; no caller names a
 * member, so none is declared.
 */
namespace Belrenix.Api.Models
{
  public enum Selector
  {
  };
}
