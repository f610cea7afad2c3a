/*
 * An expired-freshness label that names "UpdatedBy" as its user key unless an override is given.
 */
namespace Belrenix.Api.Models
{
    public class ExpiredLabel : ExpiredFreshnessObject
    {
        public override string GetUserKey(string? userKeyOverride)
        {
            return userKeyOverride ?? "UpdatedBy";
        }
    }
}
