/*
 * Names a Function with optional string parameters and optional nested FunctionDefinition
 * parameters.
 */
using System.ComponentModel.DataAnnotations;

namespace Belrenix.Api.Models;

public class FunctionSelector
{
  public Function Function { get; init; }

  public List<string>? StringParameters { get; init; }

  public List<FunctionDefinition>? FunctionParameters { get; init; }
}
