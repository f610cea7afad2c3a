/*
 * New value for a feature, as an optional boolean or integer.
 */
namespace Belrenix.Api.Models;

public class FeatureUpdate
{
  public bool? UpdatedBooleanValue { get; init; }
  public int? UpdatedIntegerValue { get; init; }
}
