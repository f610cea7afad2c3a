/*
 * Named feature with a Type string and optional boolean and integer default values.
 */
using System.ComponentModel.DataAnnotations;

namespace Belrenix.Api.Models;

public class Feature : EntityBase
{
  public string Name { get; init; } = "";

  public string Type { get; init; } = "";

  public bool? DefaultBooleanValue { get; init; } = null;
  public int? DefaultIntegerValue { get; init; } = null;
}
