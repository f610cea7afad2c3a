/*
 * Connection record built through a primary constructor; the creation time is kept as a plain
 * string, not an Instant.
 */
namespace Belrenix.Api.Models;

public class Connection(string vendorUserId, string type, bool enabled, string createdBy, string createdOn)
{
    public string VendorUserId { get; init; } = vendorUserId;
    public string Type { get; init; } = type;
    public bool Enabled { get; init; } = enabled;
    public string CreatedBy { get; init; } = createdBy;
    public string CreatedOn { get; init; } = createdOn;
}
