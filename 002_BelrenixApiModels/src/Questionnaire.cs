/*
 * A questionnaire record with an optional name and the type of record it targets.
 */
#nullable enable

namespace Belrenix.Api.Models
{
    public class Questionnaire : OrgEntityBase
    {
        public string? Name { get; init; }
        public ObjectType? TargetObjectType { get; init; }

    }
}
