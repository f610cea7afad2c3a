/*
 * One named level on a risk scale, with an optional numeric value, inherent-risk threshold and
 * description, plus custom fields. CustomRiskScales groups the levels of the likelihood, impact
 * and inherent-risk scales, and each of these starts as an empty list.
 */
using NodaTime;

namespace Belrenix.Api.Models
{
    public class CustomRiskLevel : CustomizableOrgEntityBase
    {
        public string Name { get; init; } = "";

        public int? Value { get; init; }

        public int? InherentRiskThreshold { get; init; }

        public string? Description { get; init; }
    }

    public class CustomRiskScales
    {
        public List<CustomRiskLevel> Likelihood { get; init; } = new List<CustomRiskLevel>();

        public List<CustomRiskLevel> Impact { get; init; } = new List<CustomRiskLevel>();

        public List<CustomRiskLevel> InherentRisk { get; init; } = new List<CustomRiskLevel>();
    }
}
