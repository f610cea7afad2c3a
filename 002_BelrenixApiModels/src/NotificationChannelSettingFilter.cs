/*
 * Selects settings by user ids and one channel, both required.
 */
namespace Belrenix.Api.Models;

public class NotificationChannelSettingFilter
{
    public required List<string> UserIds { get; init; }
    public required NotificationChannel Channel { get; init; }
}
