/*
 * Because the interface is internal, only this assembly can implement it; implementers receive a
 * Lookups object through ApplyLookups.
 */
namespace Belrenix.Api.Models
{
  internal interface ILookupTarget
  {
    void ApplyLookups(Lookups lookups);
  }
}
