/*
 * Outcome of testing a condition or a table row: passed or failed.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum TestResult
  {
    [EnumMember(Value = "passed")]
    Passed,
    [EnumMember(Value = "failed")]
    Failed
  };
}
