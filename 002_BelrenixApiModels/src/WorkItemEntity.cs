/*
 * Base for work items such as approvals, evaluations and issues: each names the type and id of the
 * object it targets, and the base names none.
 */
namespace Belrenix.Api.Models
{
    public class WorkItemEntity : CustomizableOrgEntityBase
    {
        public virtual ObjectType? GetTargetType() => null;

        public virtual string? GetTargetId() => null;
    }
}
