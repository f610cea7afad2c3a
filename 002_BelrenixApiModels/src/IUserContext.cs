/*
 * Exposes only a UserId; IDateParserFactory.FromContext pairs it with a user collection.
 */
namespace Belrenix.Api.Models
{
  public interface IUserContext
  {
    string UserId { get; }
  }
}
