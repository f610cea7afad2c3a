/*
 * Constant property names for values attached to log events, for example through Serilog's
 * ForContext, so that every component logs the same field under the same name. The keys are
 * camelCase strings, matching the "actionName" key that ActionBase writes directly. Several of
 * them share a concept with constants in HttpHeaders or MetricLabels but use different strings, so
 * each constant class should only be used for its own purpose.
 */
namespace Belrenix.Common.Logging
{
    public static class LogContextKey
    {
        // NOTE: When you add a new key, please add it in alphabetical order.
        public const string AuditId = "auditId";
        public const string BeanstalkdJobId = "beanstalkdJobId";
        public const string BlobContainerMetadata = "blobContainerMetadata";
        public const string BlobDeletionSummary = "blobDeletionSummary";
        public const string ControlIds = "controlIds";
        public const string DeliveryMechanism = "deliveryMechanism";
        public const string EventCategory = "eventCategory";
        public const string EventType = "eventType";
        public const string ExternalTaskIds = "externalTaskIds";
        public const string GroupId = "groupId";
        public const string HostUrl = "hostUrl";
        public const string HypersyncCriteria = "hypersyncCriteria";
        public const string IntegrationId = "integrationId";
        public const string IntegrationSettingsClass = "integrationSettingsClass";
        /// <summary>
        /// "integrationType" is the log key; MetricLabels.IntegrationType is "integration_type", so
        /// the two cannot be swapped.
        /// </summary>
        public const string IntegrationType = "integrationType";
        public const string IsNightly = "isNightly";
        public const string JobDuration = "jobDuration";
        public const string JobId = "jobId";
        public const string LabelIds = "labelIds";
        public const string LinkedIntegrationIds = "linkedIntegrationIds";
        public const string NotificationChannel = "notificationChannel";
        public const string NotificationEmailTemplate = "notificationEmailTemplate";
        public const string NotificationEvent = "notificationEvent";
        public const string NotificationId = "notificationId";
        public const string NotificationRecipientId = "notificationRecipientId";
        public const string NotificationSenderId = "notificationSenderId";
        public const string ObjectId = "objectId";
        public const string OrgDeleteHookContext = "orgDeleteHookContext";
        public const string OrgId = "orgId";
        public const string OrgType = "orgType";
        public const string Priority = "priority";
        public const string Results = "results";
        public const string SyncId = "syncId";
        public const string SyncSpanId = "syncSpanId";
        public const string TestProcedureId = "testProcedureId";
        /// <summary>
        /// "traceId" is a plain log key and differs from the "traceparent" header name in
        /// HttpHeaders.
        /// </summary>
        public const string TraceId = "traceId";
        public const string TriggerId = "triggerId";
        public const string UserAccessCampaignId = "userAccessCampaignId";
        /// <summary>
        /// "userId" differs from HttpHeaders.UserId, "hp-userid", so a value read from that header
        /// is logged under this name instead.
        /// </summary>
        public const string UserId = "userId";
        public const string VendorIds = "vendorIds";
    }
}
