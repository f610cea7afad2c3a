/*
 * Holds group records as a read-only list, alongside a string-keyed map to lists of user emails;
 * those inner lists stay mutable.
 */
using System.Collections.Generic;
namespace Belrenix.Api.Models
{
  public interface IGroupDataCollection<G> where G : GroupData
  {
    IReadOnlyList<G> GroupsData { get; }

    IReadOnlyDictionary<string, List<string>> GroupToUserEmails { get; }
  }
}
