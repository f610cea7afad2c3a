/*
 * Holds users as one list plus three string-keyed indexes by email, Id and UserId, so each lookup
 * is a dictionary hit rather than a scan of Users.
 */
using System.Collections.Generic;
namespace Belrenix.Api.Models
{
  public interface IUserCollection<U> where U : IUser
  {
    IReadOnlyList<U> Users { get; }

    IReadOnlyDictionary<string, U> EmailToUser { get; }

    IReadOnlyDictionary<string, U> IdToUser { get; }

    IReadOnlyDictionary<string, U> UserIdToUser { get; }
  }

  public interface IUserCollection : IUserCollection<IUser> {}
}
