/*
 * Register entry with an identifier, a register id and free-form JSON properties that start as an
 * empty object rather than null.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Nodes;

namespace Belrenix.Api.Models;

public class FlexRegisterItem : CustomizableOrgEntityBase
{
  public string Identifier { get; init; } = "";

  public string RegisterId { get; init; } = "";

  public JsonNode Properties { get; init; } = new JsonObject();
}
