/*
 * Proof output is either "pdf" or "excel"; Pdf is ordinal 0 and so the default.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum HypersyncProofFormat
  {
    [EnumMember(Value = "pdf")]
    Pdf,
    [EnumMember(Value = "excel")]
    Excel
  };
}
