/*
 * Org-scoped base with a name, empty by default, and an optional description.
 */
namespace Belrenix.Api.Models
{
    public class AuditBase : OrgEntityBase
    {
        public string Name { get; init; } = "";
        public string? Description { get; init; }
    }
}
