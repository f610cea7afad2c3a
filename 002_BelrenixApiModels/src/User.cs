/*
 * A user record as the service returns it, with identity, localization, state, type and role; the
 * lookups map user ids to these records.
 */
namespace Belrenix.Api.Models
{
    public class User : IUser
    {
        public string Id { get; init; } = "";

        public string UserId { get; init; } = "";

        public string Email { get; init; } = "";

        public string FullName { get; init; } = "";

        public string GivenName { get; init; } = "";

        public string Surname { get; init; } = "";

        public string Title { get; init; } = "";

        public string ProfilePhotoName { get; init; } = "";

        public string TimeZone { get; init; } = "";

        public string Language { get; init; } = "";

        public string Locale { get; init; } = "";

        public UserState State { get; init; }

        public OrgUserType Type { get; init; }

        public string OrganizationRoleId { get; init; } = "";
    }
}
