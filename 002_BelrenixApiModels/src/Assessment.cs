/*
 * Audit-like record that adds an optional assessment type.
 */
namespace Belrenix.Api.Models
{
    public class Assessment : AuditBase
    {
        public AssessmentType? AssessmentType { get; init; }
    }
}
