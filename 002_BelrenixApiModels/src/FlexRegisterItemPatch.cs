/*
 * Patch and create bodies for register items; the patch makes Id and Identifier optional, while
 * the create body always carries an Identifier.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Nodes;

namespace Belrenix.Api.Models;

public class FlexRegisterItemPatch : RegisterPatchBase
{
  public string? Id { get; init; }
  public string? Identifier { get; init; }
}

public class FlexRegisterItemPost : RegisterData
{
  public string Identifier { get; init; } = "";
}
