/*
 * Kind of organization; no file names a member, so none is declared.
 */
namespace Belrenix.Api.Models
{
  public enum OrganizationType
  {
  };
}
