/*
 * Core user identity fields (id, given name, surname, title and profile photo name), on top of
 * email and full name.
 */
namespace Belrenix.Api.Models
{
  public interface IUserBase : IBasicLocalizedUser, ILocalizable
  {
    string Id { get; }

    string GivenName { get; }

    string Surname { get; }

    string Title { get; }

    string ProfilePhotoName { get; }
  }
}
