/*
 * Integration kinds whose wire texts do not always match the member names; read and write them by
 * their EnumMember text, not by name.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum IntegrationType
  {
    [EnumMember(Value = "asana")]
    Asana,
    [EnumMember(Value = "azure")]
    Azure,
    [EnumMember(Value = "azureAD")]
    AzureAD,
    /// <summary>
    /// AzureKubernetes is sent as "azureK8s".
    /// </summary>
    [EnumMember(Value = "azureK8s")]
    AzureKubernetes,
    [EnumMember(Value = "gitHub")]
    GitHub,
    [EnumMember(Value = "googleWorkspace")]
    GoogleWorkspace,
    [EnumMember(Value = "hypersync")]
    Hypersync,
    [EnumMember(Value = "jiraCloud")]
    JiraCloud,
    [EnumMember(Value = "jiraHs")]
    JiraHS,
    [EnumMember(Value = "jiraServer")]
    JiraServer,
    /// <summary>
    /// MsIntune is sent as "microsoftIntune", so Enum.Parse, which matches member names only, would
    /// not find it from the wire text.
    /// </summary>
    [EnumMember(Value = "microsoftIntune")]
    MsIntune,
    [EnumMember(Value = "msTeamsMention")]
    MsTeamsMention,
    [EnumMember(Value = "okta")]
    Okta,
    [EnumMember(Value = "slackactivity")]
    SlackActivity,
    [EnumMember(Value = "slackmention")]
    SlackMention,
    [EnumMember(Value = "serviceNowTask")]
    ServiceNowTask
  };
}
