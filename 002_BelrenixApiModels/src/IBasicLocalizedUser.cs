/*
 * Adds email and full name to ILocalizable; IUserBase and IUser both build on it.
 */
namespace Belrenix.Api.Models
{
  public interface IBasicLocalizedUser : ILocalizable
  {
    string Email { get; }

    string FullName { get; }
  }
}
