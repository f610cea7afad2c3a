/*
 * Defines which notification events each channel may carry and exposes fixed sets of channels and
 * events. s_allowedEvents maps four channels to their allowed events, and ValidateEvent checks a
 * channel and event pair against it, throwing when the pair is not allowed; a channel without an
 * entry is not restricted by it. Some events are
 * allowed on several channels, such as the workflow-changed events, which appear under both
 * Callout and EmailAndInApp.
 */
using System.Collections.Immutable;

namespace Belrenix.Api.Models
{
    public static class NotificationChannelExtensions
    {
        /// <summary>
        /// Each Add returns a new immutable set, so the chain ends in a set holding every added
        /// channel and nothing can change it afterwards.
        /// </summary>
        public static readonly ImmutableHashSet<NotificationChannel> FEDRAMP_ENABLED_EMAIL_CHANNELS = ImmutableHashSet<NotificationChannel>.Empty
                    .Add(NotificationChannel.EmailOptionalCallout)
                    .Add(NotificationChannel.EmailAndInApp);

        public static readonly ImmutableHashSet<NotificationChannel> EMAIL_ONLY_CHANNELS = ImmutableHashSet<NotificationChannel>.Empty
            .Add(NotificationChannel.Email);

        /// <summary>
        /// InviteSent and InviteAccepted are Email events in the map below, and JitProvision is the
        /// EmailOptionalCallout event.
        /// </summary>
        public static readonly ImmutableHashSet<NotificationEvent> SELF_SEND_DISABLED_EVENTS = ImmutableHashSet<NotificationEvent>.Empty
            .Add(NotificationEvent.InviteAccepted)
            .Add(NotificationEvent.JitProvision)
            .Add(NotificationEvent.InviteSent);

        /// <summary>
        /// Only Callout, Email, EmailOptionalCallout and EmailAndInApp have entries. On those
        /// channels an event must be listed here, or ValidateEvent rejects it for that channel.
        /// </summary>
        private static readonly IDictionary<NotificationChannel, HashSet<NotificationEvent>> s_allowedEvents =
            new Dictionary<NotificationChannel, HashSet<NotificationEvent>>
            {
                [NotificationChannel.Callout] = new HashSet<NotificationEvent>
                {
                    NotificationEvent.ControlWorkflowChanged,
                    NotificationEvent.RequestWorkflowChanged,
                    NotificationEvent.PolicyWorkflowChanged,
                    NotificationEvent.ReviewWorkflowChanged,
                    NotificationEvent.DocLinkLabelChanged,
                    NotificationEvent.LabelExpiringSoon,
                    NotificationEvent.ConnectionSyncUnresolvedDuplicates,
                    NotificationEvent.ConfigAlert
                },
                [NotificationChannel.Email] = new HashSet<NotificationEvent>
                {
                    NotificationEvent.InviteSent,
                    NotificationEvent.AudienceInviteSent,
                    NotificationEvent.InviteAccepted,
                    NotificationEvent.ScheduleReport,
                    NotificationEvent.ConnectionHealth,
                    NotificationEvent.IntegrationDigest
                },
                [NotificationChannel.EmailOptionalCallout] = new HashSet<NotificationEvent>
                {
                    NotificationEvent.JitProvision,
                },
                [NotificationChannel.EmailAndInApp] = new HashSet<NotificationEvent>
                {
                    NotificationEvent.AssignedToTask,
                    NotificationEvent.CommentOnTask,
                    NotificationEvent.DocumentStatusChanged,
                    NotificationEvent.TaskStatusChanged,
                    NotificationEvent.TaskDueIn24Hours,
                    NotificationEvent.ControlWorkflowChanged,
                    NotificationEvent.RequestWorkflowChanged,
                    NotificationEvent.PolicyWorkflowChanged,
                    NotificationEvent.ReviewWorkflowChanged,
                    NotificationEvent.ControlAutomationFailed,
                    NotificationEvent.DocumentEditProposed,
                    NotificationEvent.DocumentVersionReverted,
                    NotificationEvent.DocumentApprovalRequired,
                    NotificationEvent.DocumentRejected,
                    NotificationEvent.DocLinkLabelChanged,
                    NotificationEvent.ReviewFinalized,
                    NotificationEvent.ReviewStarted,
                    NotificationEvent.DigestShare,
                    NotificationEvent.LabelExpiringSoon,
                    NotificationEvent.BlueprintMayBeOutOfDate,
                    NotificationEvent.ConnectionSyncUnresolvedDuplicates,
                    NotificationEvent.ConfigAlert,
                    NotificationEvent.IssueTargetChanged
                },
            };

        /// <summary>
        /// A channel with no entry passes every event, leaving its rules to the caller. For example,
        /// Email with InviteSent passes, while Callout with InviteSent throws ArgumentException.
        /// </summary>
        public static void ValidateEvent(this NotificationChannel channel, NotificationEvent @event)
        {
            if (s_allowedEvents.TryGetValue(channel, out var events) && !events.Contains(@event))
            {
                throw new ArgumentException($"Notification channel does not support the event; channel: {channel}, event: {@event}");
            }
        }
    }
}
