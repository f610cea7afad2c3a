/*
 * Builds a DateParser either from a localizable object or from a user context together with a user
 * collection.
 */
namespace Belrenix.Api.Models
{
  public interface IDateParserFactory
  {
    DateParser FromLocalizableObject(ILocalizable localizableObject);

    DateParser FromContext(IUserContext context, IUserCollection users);
  }
}
