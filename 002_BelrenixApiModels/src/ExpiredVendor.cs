/*
 * An expired-freshness vendor with an owner id; its user key is "OwnerId" unless an override is
 * given.
 */
namespace Belrenix.Api.Models
{
    public class ExpiredVendor : ExpiredFreshnessObject
    {
        public string OwnerId { get; init; } = "";

        public override string GetUserKey(string? userKeyOverride)
        {
            return userKeyOverride ?? "OwnerId";
        }
    }
}
