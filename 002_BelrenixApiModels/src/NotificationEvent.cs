/*
 * Notification event kinds: 91 members whose wire texts are their camelCase names, from
 * ApprovalApproved at ordinal 0 to WorkAssignment at 56, then 34 more from InviteAccepted at 57 to
 * NewSsoReminder at 90. The first 57 are mostly alphabetical, and each ordinal is tied to its
 * position, so inserting a member anywhere but the end renumbers every later one.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum NotificationEvent
  {
    [EnumMember(Value = "approvalApproved")]
    ApprovalApproved,
    [EnumMember(Value = "approvalAssigned")]
    ApprovalAssigned,
    [EnumMember(Value = "approvalChangeRequested")]
    ApprovalChangeRequested,
    [EnumMember(Value = "approvalParentAssigned")]
    ApprovalParentAssigned,
    [EnumMember(Value = "approvalRejected")]
    ApprovalRejected,
    [EnumMember(Value = "approvalStatusChange")]
    ApprovalStatusChange,
    [EnumMember(Value = "digest")]
    Digest,
    /// <summary>
    /// Freshness sits between Digest and the export events at ordinal 7, out of alphabetical order;
    /// moving it would change its own number and the numbers of the export members.
    /// </summary>
    [EnumMember(Value = "freshness")]
    Freshness,
    /// <summary>
    /// The export events run from ExportAssessmentDocx at 8 to ExportVendors at 28, with
    /// ExportObjects (15) placed before ExportLabels (16).
    /// </summary>
    [EnumMember(Value = "exportAssessmentDocx")]
    ExportAssessmentDocx,
    [EnumMember(Value = "exportAuditProof")]
    ExportAuditProof,
    [EnumMember(Value = "exportControls")]
    ExportControls,
    [EnumMember(Value = "exportControlsCsv")]
    ExportControlsCsv,
    [EnumMember(Value = "exportDocx")]
    ExportDocx,
    [EnumMember(Value = "exportEvaluations")]
    ExportEvaluations,
    [EnumMember(Value = "exportIssues")]
    ExportIssues,
    [EnumMember(Value = "exportObjects")]
    ExportObjects,
    [EnumMember(Value = "exportLabels")]
    ExportLabels,
    [EnumMember(Value = "exportPolicyDocuments")]
    ExportPolicyDocuments,
    [EnumMember(Value = "exportProgram")]
    ExportProgram,
    [EnumMember(Value = "exportProgramProof")]
    ExportProgramProof,
    [EnumMember(Value = "exportProof")]
    ExportProof,
    [EnumMember(Value = "exportQuestionnaire")]
    ExportQuestionnaire,
    [EnumMember(Value = "exportQuestionnaireResponses")]
    ExportQuestionnaireResponses,
    [EnumMember(Value = "exportRequests")]
    ExportRequests,
    [EnumMember(Value = "exportRisks")]
    ExportRisks,
    [EnumMember(Value = "exportSsp")]
    ExportSsp,
    [EnumMember(Value = "exportTasks")]
    ExportTasks,
    [EnumMember(Value = "exportUsers")]
    ExportUsers,
    [EnumMember(Value = "exportVendors")]
    ExportVendors,
    [EnumMember(Value = "externalConnectionAndIntegrationHealthDigest")]
    ExternalConnectionAndIntegrationHealthDigest,
    [EnumMember(Value = "inactiveUsersDisabled")]
    InactiveUsersDisabled,
    /// <summary>
    /// Four invitation events, at ordinals 31 to 34, cover new orgs, questionnaires, questionnaire
    /// reminders and users.
    /// </summary>
    [EnumMember(Value = "invitationNewOrg")]
    InvitationNewOrg,
    [EnumMember(Value = "invitationQuestionnaire")]
    InvitationQuestionnaire,
    [EnumMember(Value = "invitationQuestionnaireReminder")]
    InvitationQuestionnaireReminder,
    [EnumMember(Value = "invitationUser")]
    InvitationUser,
    [EnumMember(Value = "mention")]
    Mention,
    [EnumMember(Value = "newEffectivePolicyVersion")]
    NewEffectivePolicyVersion,
    [EnumMember(Value = "objectDue")]
    ObjectDue,
    [EnumMember(Value = "objectUpdated")]
    ObjectUpdated,
    /// <summary>
    /// Org deletion has separate events for ops admins (39) and for org admins (40).
    /// </summary>
    [EnumMember(Value = "orgDeleteOpsAdmins")]
    OrgDeleteOpsAdmins,
    [EnumMember(Value = "orgDeleteOrgAdmins")]
    OrgDeleteOrgAdmins,
    [EnumMember(Value = "orgInviteAccepted")]
    OrgInviteAccepted,
    /// <summary>
    /// Preview (42) has no matching wire text among the NotificationChannel members.
    /// </summary>
    [EnumMember(Value = "preview")]
    Preview,
    [EnumMember(Value = "questionnaireSubmitted")]
    QuestionnaireSubmitted,
    /// <summary>
    /// ResetBelrenixPassword (44) is declared before ResetPasswordRequest (45), and the two carry
    /// distinct wire texts, "resetBelrenixPassword" and "resetPasswordRequest".
    /// </summary>
    [EnumMember(Value = "resetBelrenixPassword")]
    ResetBelrenixPassword,
    [EnumMember(Value = "resetPasswordRequest")]
    ResetPasswordRequest,
    [EnumMember(Value = "roleAssignment")]
    RoleAssignment,
    [EnumMember(Value = "ssoProviderAdded")]
    SsoProviderAdded,
    [EnumMember(Value = "ssoProviderUpdated")]
    SsoProviderUpdated,
    [EnumMember(Value = "taskTemplateError")]
    TaskTemplateError,
    [EnumMember(Value = "testProcedureResults")]
    TestProcedureResults,
    [EnumMember(Value = "uarReminder")]
    UarReminder,
    [EnumMember(Value = "userArchived")]
    UserArchived,
    [EnumMember(Value = "userInvited")]
    UserInvited,
    [EnumMember(Value = "userRoleChanged")]
    UserRoleChanged,
    /// <summary>
    /// VerifyEmail (55) and WorkAssignment (56) close the first 57; "workAssignment" is also a
    /// NotificationChannel wire text, at ordinal 28 there.
    /// </summary>
    [EnumMember(Value = "verifyEmail")]
    VerifyEmail,
    [EnumMember(Value = "workAssignment")]
    WorkAssignment,
    [EnumMember(Value = "inviteAccepted")]
    InviteAccepted,
    [EnumMember(Value = "jitProvision")]
    JitProvision,
    [EnumMember(Value = "inviteSent")]
    InviteSent,
    [EnumMember(Value = "controlWorkflowChanged")]
    ControlWorkflowChanged,
    [EnumMember(Value = "requestWorkflowChanged")]
    RequestWorkflowChanged,
    [EnumMember(Value = "policyWorkflowChanged")]
    PolicyWorkflowChanged,
    [EnumMember(Value = "reviewWorkflowChanged")]
    ReviewWorkflowChanged,
    [EnumMember(Value = "docLinkLabelChanged")]
    DocLinkLabelChanged,
    [EnumMember(Value = "labelExpiringSoon")]
    LabelExpiringSoon,
    [EnumMember(Value = "connectionSyncUnresolvedDuplicates")]
    ConnectionSyncUnresolvedDuplicates,
    [EnumMember(Value = "configAlert")]
    ConfigAlert,
    [EnumMember(Value = "audienceInviteSent")]
    AudienceInviteSent,
    [EnumMember(Value = "scheduleReport")]
    ScheduleReport,
    [EnumMember(Value = "connectionHealth")]
    ConnectionHealth,
    [EnumMember(Value = "integrationDigest")]
    IntegrationDigest,
    [EnumMember(Value = "assignedToTask")]
    AssignedToTask,
    [EnumMember(Value = "commentOnTask")]
    CommentOnTask,
    [EnumMember(Value = "documentStatusChanged")]
    DocumentStatusChanged,
    [EnumMember(Value = "taskStatusChanged")]
    TaskStatusChanged,
    [EnumMember(Value = "taskDueIn24Hours")]
    TaskDueIn24Hours,
    [EnumMember(Value = "controlAutomationFailed")]
    ControlAutomationFailed,
    [EnumMember(Value = "documentEditProposed")]
    DocumentEditProposed,
    [EnumMember(Value = "documentVersionReverted")]
    DocumentVersionReverted,
    [EnumMember(Value = "documentApprovalRequired")]
    DocumentApprovalRequired,
    [EnumMember(Value = "documentRejected")]
    DocumentRejected,
    [EnumMember(Value = "reviewFinalized")]
    ReviewFinalized,
    [EnumMember(Value = "reviewStarted")]
    ReviewStarted,
    [EnumMember(Value = "digestShare")]
    DigestShare,
    [EnumMember(Value = "blueprintMayBeOutOfDate")]
    BlueprintMayBeOutOfDate,
    [EnumMember(Value = "issueTargetChanged")]
    IssueTargetChanged,
    [EnumMember(Value = "exportPolicyDocx")]
    ExportPolicyDocx,
    [EnumMember(Value = "exportReportDocx")]
    ExportReportDocx,
    [EnumMember(Value = "newSso")]
    NewSso,
    [EnumMember(Value = "newSsoReminder")]
    NewSsoReminder
  };
}
