/*
 * Holds a notification's org, channel, event, related objects and string attributes, all fixed
 * after construction, with a copy constructor that also carries over the id.
 */
using System.Collections.Immutable;

namespace Belrenix.Api.Models
{
    public class NotificationBase : NullableOrgEntityBase
    {
        public NotificationBase(string orgId, NotificationChannel channel, NotificationEvent notificationEvent, List<NotificationObject>? objects=null, Dictionary<string, string>? attributes=null) : base(orgId)
        {
            Channel = channel;
            NotificationEvent = notificationEvent;
            // A null list or dictionary is replaced by an empty one. A non-null argument is kept
            // as the same instance, not copied.
            Objects = objects ?? new List<NotificationObject>();
            Attributes = attributes ?? new Dictionary<string, string>();
        }

        public NotificationChannel Channel { get; }
        public NotificationEvent NotificationEvent { get; }
        public List<NotificationObject> Objects { get; }
        public Dictionary<string, string> Attributes { get; }

        // Copy constructor for creating notifications in code.
        public NotificationBase(NotificationBase notification) : this(notification.OrgId, notification.Channel, notification.NotificationEvent, notification.Objects, notification.Attributes)
        {
            // The copy passes the source's Objects list and Attributes dictionary through
            // unchanged, so both notifications share them and a change through one shows in the
            // other. Id is set here because the chained constructor does not take it.
            Id = notification.Id;
        }
    }
}
