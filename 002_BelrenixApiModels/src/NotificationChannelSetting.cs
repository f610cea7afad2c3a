/*
 * Records whether one user's notification channel is enabled for a delivery mechanism and whether
 * it is a group channel.
 */
namespace Belrenix.Api.Models
{
    public class NotificationChannelSetting : OrgEntityBase
    {
        public NotificationChannelSetting(string userId, DeliveryMechanism deliveryMechanism, NotificationChannel channel, bool isEnabled, bool isGroupChannel)
        {
            UserId = userId;
            DeliveryMechanism = deliveryMechanism;
            Channel = channel;
            IsEnabled = isEnabled;
            IsGroupChannel = isGroupChannel;
        }

        /// <summary>
        /// These properties are get-only, so only the constructor sets them and they cannot change
        /// afterwards.
        /// </summary>
        public string UserId { get; }
        public DeliveryMechanism DeliveryMechanism { get; }
        public NotificationChannel Channel { get; }
        public bool IsEnabled { get; }
        public bool IsGroupChannel { get; }
    }
}
