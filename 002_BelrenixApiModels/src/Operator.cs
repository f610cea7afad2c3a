/*
 * Operator of a filter argument or of a filter definition that groups arguments; None is ordinal
 * 0 and the default of a new FilterArgument.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum Operator
  {
    [EnumMember(Value = "none")]
    None
  };
}
