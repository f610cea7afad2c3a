/*
 * Request bodies for changing and creating an organization user: the patch leaves every field
 * optional and settable, while the post requires an email and fixes its fields at creation.
 */
using System;

#nullable enable

namespace Belrenix.Api.Models
{
    public class OpsApiOrgUserPatch
    {
        public string? Email { get; set; }
        public string? GivenName { get; set; }
        public string? Surname { get; set; }
        public string? Language { get; set; }
        public string? Locale { get; set; }
        public string? TimeZone { get; set; }
        public string? Title { get; set; }
        /// <summary>
        /// Clearing the title needs a separate flag, because a null Title looks the same as a Title
        /// left out of the body.
        /// </summary>
        public bool? ClearTitle { get; set; }
        public OrgUserType? Type { get; set; }
        public string[]? RoleIds { get; set; }
    }

    public class OpsApiOrgUserPost
    {
        public required string Email { get; init; }
        public string? GivenName { get; init; }
        public string? Surname { get; init; }
        public string? Language { get; init; }
        public string? Locale { get; init; }
        public string? TimeZone { get; init; }
        public string? Title { get; init; }
        public string[]? RoleIds { get; init; }
    }
}
