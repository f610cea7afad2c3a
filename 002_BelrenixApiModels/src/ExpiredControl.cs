/*
 * A control whose freshness has lapsed, with an owner and a control type; it names "Owner" as its
 * user key unless an override is given.
 */
namespace Belrenix.Api.Models
{
    public class ExpiredControl : ExpiredFreshnessObject
    {
        public string Owner { get; init; } = "";

        public string ControlType { get; init; } = "";

        public bool IsParentControl()
        {
            // The match is case-sensitive, so "Parent" gives false.
            return ControlType == "parent";
        }

        public override string GetUserKey(string? userKeyOverride)
        {
            return userKeyOverride ?? "Owner";
        }
    }
}
