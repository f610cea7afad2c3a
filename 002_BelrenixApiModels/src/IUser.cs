/*
 * Adds user id, state, org user type and role id to IUserBase; Id and UserId are separate
 * properties.
 */
namespace Belrenix.Api.Models
{
  public interface IUser : IUserBase, IBasicLocalizedUser, ILocalizable
  {
    string UserId { get; }

    UserState State { get; }
    OrgUserType Type { get; }

    string OrganizationRoleId { get; }
  }
}
