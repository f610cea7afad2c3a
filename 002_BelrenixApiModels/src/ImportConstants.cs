/*
 * Holds process-wide settings read from environment variables, such as blob storage and database
 * credentials, connection strings, batch size, local-development switches and the string names of
 * feature flags and notifications. The variables are read once, when the class is first used, and
 * kept in static readonly fields. Static field initializers run in the order they appear. The
 * connection strings, DataTraceFilePath and the delete-operations switch read earlier fields, so
 * they must stay below those fields or they would see null or false.
 */
using Belrenix.Common;
using System.Diagnostics.CodeAnalysis;

namespace Belrenix.Api.Models
{
    public static class ImportConstants
    {
        /// <summary>
        /// Falls back to a fixed account name when the variable is unset. The secret key below has
        /// no fallback, and its ! only silences the nullable warning, so it holds null when the
        /// variable is unset.
        /// </summary>
        public static readonly string AzureBlobStorageAccountName = Environment.GetEnvironmentVariable("AZURE_BLOB_STORAGE_ACCOUNT_NAME") ?? "belrenixlocaldev";
        public static readonly string AzureBlobStorageSecretKey = Environment.GetEnvironmentVariable("AZURE_BLOB_STORAGE_SECRET_KEY")!;

        public static readonly string RequestInAssessments = "RequestInAssessments";

        public static readonly string DataTraceFileName = "orgDataTrace.json";
        /// <summary>
        /// Resolved against the process working directory when the class initializes, so the result
        /// depends on where the process was started.
        /// </summary>
        public static readonly string DataTraceFilePath = Path.GetFullPath(Path.Combine("Config", ImportConstants.DataTraceFileName));

        public static readonly string ExternalConnectionAndIntegrationHealthDigestNotification = "ExternalConnectionAndIntegrationHealthDigestNotification";

        /// <summary>
        /// Unlike DataTraceFilePath, this is a fixed relative string and is never resolved against
        /// the working directory.
        /// </summary>
        public static readonly string FriendlyDataTraceFilePath = $"cs/JobEngineModels/Config/{DataTraceFileName}";

        /// <summary>
        /// An unset or empty variable, "0" and "-1" all give the default of 3. Any other value goes
        /// through int.Parse, so "50" gives 50, and a non-numeric value throws while the class
        /// initializes.
        /// </summary>
        public static readonly int MaxDbBatchSize = Environment.GetEnvironmentVariable("MAX_DB_BATCH_SIZE") switch
        {
            null or "" or "0" or "-1" => 3, // use default
            var str => int.Parse(str),
        };

        public static readonly string OrgDeleteOpsAdminEmailsFeatureFlagName = "OrgDeleteOpsAdminEmails";
        public static readonly string OrgDeleteOrgAdminEmailsFeatureFlagName = "OrgDeleteOrgAdminEmails";
        public static readonly string OrgDeleteFeatureFlagName = "OrgDelete";
        public static readonly string OrgDeleteFusebitFeatureFlagName = "OrgDeleteFusebit";

        public static readonly bool IsLocalDev = Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT") == "LocalDev";
        /// <summary>
        /// True outside LocalDev. Inside LocalDev it is true only when ORGDELETE_RUN_ALL is exactly
        /// "1".
        /// </summary>
        public static readonly bool IsEnabledNonDbDeleteOperations = !IsLocalDev || Environment.GetEnvironmentVariable("ORGDELETE_RUN_ALL") == "1";

        public static readonly bool IsEnabledLiveDatabaseTests =
            Environment.GetEnvironmentVariable("ENABLE_LIVE_DB_TESTS") == "1";

        public static readonly string DbBackendUser = Environment.GetEnvironmentVariable("DB_BACKEND_USER") ?? "backend";
        public static readonly string DbBackendUserPassword = Environment.GetEnvironmentVariable("BACKEND_DATABASE_USER_PASSWORD") ?? "<db-password>";
        public static readonly string DbName = Environment.GetEnvironmentVariable("DB_NAME") ?? "belrenix";
        public static readonly string DbOpsUser = Environment.GetEnvironmentVariable("DB_OPS_USER") ?? "ops";
        public static readonly string DbOpsUserPassword = Environment.GetEnvironmentVariable("OPS_DATABASE_USER_PASSWORD") ?? "<db-password>";
        public static readonly string DbHost = Environment.GetEnvironmentVariable("DB_HOST") ?? "backend-postgresql.example";
        public static readonly string DbPort = Environment.GetEnvironmentVariable("DB_PORT") ?? "5432";
        /// <summary>
        /// Adds the error-detail option to both connection strings only in LocalDev and adds
        /// nothing elsewhere.
        /// </summary>
        public static readonly string ExtraDbConnectionStringParams = IsLocalDev ? "Include Error Detail=true;" : "";
        public static readonly string DbBackendUserConnectionString = $"Host={DbHost};" +
                    $"Port={DbPort};" +
                    $"Username={DbBackendUser};" +
                    $"Password={DbBackendUserPassword};" +
                    $"Database={DbName};"
                    + "Command Timeout=1200;"
                    + ExtraDbConnectionStringParams;
        public static readonly string DbOpsUserConnectionString = $"Host={DbHost};" +
                    $"Port={DbPort};" +
                    $"Username={DbOpsUser};" +
                    $"Password={DbOpsUserPassword};" +
                    $"Database={DbName};"
                    + "Command Timeout=1200;"
                    + ExtraDbConnectionStringParams;

        public static readonly string EnableRequestsAsWorkItems = "RequestsAsWorkItems";
        public static readonly string EnableRequestInMultipleAudits = "RequestInMultipleAudits";

        public static readonly string EnableScopes = "Scopes";
    }
}
