/*
 * Notification channels: 33 members. The first 29 are declared in alphabetical order of wire text,
 * from ApprovalAssigned at 0 to WorkAssignment at 28, and Callout, Email, EmailOptionalCallout and
 * EmailAndInApp follow at 29 to 32. Twelve wire texts, such as "mention" and "freshness", also
 * appear in NotificationEvent, but the two enums give them different numbers.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum NotificationChannel
  {
    [EnumMember(Value = "approvalAssigned")]
    ApprovalAssigned,
    [EnumMember(Value = "approvalDue")]
    ApprovalDue,
    [EnumMember(Value = "approvalUpdated")]
    ApprovalUpdated,
    [EnumMember(Value = "assignedTaskDue")]
    AssignedTaskDue,
    [EnumMember(Value = "assignedTaskDueDateChanged")]
    AssignedTaskDueDateChanged,
    [EnumMember(Value = "auditDigest")]
    AuditDigest,
    [EnumMember(Value = "createdTaskPastDue")]
    CreatedTaskPastDue,
    [EnumMember(Value = "createdTaskSubmitted")]
    CreatedTaskSubmitted,
    [EnumMember(Value = "downloadReady")]
    DownloadReady,
    [EnumMember(Value = "externalConnectionAndIntegrationHealth")]
    ExternalConnectionAndIntegrationHealth,
    /// <summary>
    /// Freshness is ordinal 10 here but 7 in NotificationEvent, so casting
    /// NotificationEvent.Freshness to NotificationChannel yields CreatedTaskSubmitted; convert
    /// between the two by name or wire text instead.
    /// </summary>
    [EnumMember(Value = "freshness")]
    Freshness,
    [EnumMember(Value = "inactiveUsersDisabled")]
    InactiveUsersDisabled,
    [EnumMember(Value = "issueDue")]
    IssueDue,
    [EnumMember(Value = "issueUpdated")]
    IssueUpdated,
    [EnumMember(Value = "mention")]
    Mention,
    [EnumMember(Value = "newEffectivePolicyVersion")]
    NewEffectivePolicyVersion,
    [EnumMember(Value = "orgInviteAccepted")]
    OrgInviteAccepted,
    [EnumMember(Value = "questionnaireSubmitted")]
    QuestionnaireSubmitted,
    [EnumMember(Value = "requestDue")]
    RequestDue,
    [EnumMember(Value = "requestUpdated")]
    RequestUpdated,
    [EnumMember(Value = "roleAssignment")]
    RoleAssignment,
    [EnumMember(Value = "system")]
    System,
    [EnumMember(Value = "taskTemplateError")]
    TaskTemplateError,
    [EnumMember(Value = "testProcedureResults")]
    TestProcedureResults,
    /// <summary>
    /// Channels split Uar reminders into Automatic and Triggered members, while NotificationEvent
    /// has a single UarReminder.
    /// </summary>
    [EnumMember(Value = "uarReminderAutomatic")]
    UarReminderAutomatic,
    [EnumMember(Value = "uarReminderTriggered")]
    UarReminderTriggered,
    /// <summary>
    /// This single member, "userInvitedArchived", sits where NotificationEvent has separate
    /// UserInvited and UserArchived members.
    /// </summary>
    [EnumMember(Value = "userInvitedArchived")]
    UserInvitedArchived,
    [EnumMember(Value = "userRoleChanged")]
    UserRoleChanged,
    [EnumMember(Value = "workAssignment")]
    WorkAssignment,
    [EnumMember(Value = "callout")]
    Callout,
    [EnumMember(Value = "email")]
    Email,
    [EnumMember(Value = "emailOptionalCallout")]
    EmailOptionalCallout,
    [EnumMember(Value = "emailAndInApp")]
    EmailAndInApp
  };
}
