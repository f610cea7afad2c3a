/*
 * Defines the string identifiers under which success and failure metrics are recorded, so that the
 * code recording them and the code reading them use one spelling. All values are lowercase
 * snake_case.
 */
namespace Belrenix.Common.Metrics
{
    /// <summary>
    /// Members are const, so their values are compiled into each calling assembly. A changed value
    /// only takes effect where callers are rebuilt, and it splits one metric into series under the
    /// old and new strings.
    /// </summary>
    public static class MetricNames
    {
        public const string NotificationMessageFailure = "notification_message_failure";
        public const string HypersyncFailure = "hypersync_failure";
        public const string ConfigureMfaFailure = "configure_mfa_failure";
        public const string ConfigureSsoFailure = "configure_sso_failure";
        public const string NotifySuccess = "notify_success";
        public const string NotifyFailure = "notify_failure";
        public const string SchedulingFailure = "scheduling_failure";
        /// <summary>
        /// The constant's name and its value differ here, as with OrgDeleteInvalidOrgStateFailure.
        /// Search the code by name and dashboards by value.
        /// </summary>
        public const string JobRanLong = "job_engine_long_running_job";

        public const string OrgDeleteFailure = "org_delete_failure";
        public const string OrgDeleteInvalidOrgStateFailure = "org_delete_invalid_state_failure";
        public const string OrgDeleteOrgAdminNotificationFailure = "org_delete_org_admin_notification_failure";
        public const string JobEngineParentJobFailure = "job_engine_parent_job_failure";

        public const string JobEngineIndTaskIntSuccess = "job_engine_ind_task_int_success";
        public const string JobEngineIndTaskIntFailure = "job_engine_ind_task_int_failure";
        public const string JobEngineOrgTaskIntSuccess = "job_engine_org_task_int_success";
        public const string JobEngineOrgTaskIntFailure = "job_engine_org_task_int_failure";
        public const string JobEngineAllTaskIntFailure = "job_engine_all_task_int_failure";

        public const string JobEngineEnqIndTaskIntFailure = "job_engine_enq_ind_task_int_failure";
        public const string JobEngineEnqIndTaskIntSuccess = "job_engine_enq_ind_task_int_success";
        public const string JobEngineEnqOrgTaskIntSuccess = "job_engine_enq_org_task_int_success";
        public const string JobEngineEnqOrgTaskIntFailure = "job_engine_enq_org_task_int_failure";
    }
}
