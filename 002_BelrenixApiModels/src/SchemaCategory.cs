/*
 * Category of a Hypersync schema, named by app definitions and integrations; no caller names a
 * member, so none is declared.
 */
namespace Belrenix.Api.Models
{
  public enum SchemaCategory
  {
  };
}
