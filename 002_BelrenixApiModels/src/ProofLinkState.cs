/*
 * State of a proof's link to an object; no file names a member, so none is declared.
 */
namespace Belrenix.Api.Models
{
  public enum ProofLinkState
  {
  };
}
