/*
 * Whether an organization requires single sign-on; no file names a member, so none is declared.
 */
namespace Belrenix.Api.Models
{
  public enum SsoRequirement
  {
  };
}
