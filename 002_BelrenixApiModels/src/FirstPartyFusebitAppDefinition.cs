/*
 * Extends AppDefinition with an integration type, a KeepTokensAlive setting and optional schema
 * categories.
 */
namespace Belrenix.Api.Models;

public class FirstPartyFusebitAppDefinition : AppDefinition
{
  public string IntegrationType { get; init; } = "";
  public KeepTokensAlive KeepTokensAlive { get; init; }
  public List<SchemaCategory>? SchemaCategories { get; init; }
}
