/*
 * Apps an integration can run through: the task apps Jira Cloud, Jira Server, Asana, Asana task and
 * ServiceNow task, and the notification apps Microsoft Teams and Slack.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum AppId
  {
    [EnumMember(Value = "jiraCloud")]
    JiraCloud,
    [EnumMember(Value = "jiraServer")]
    JiraServer,
    [EnumMember(Value = "asana")]
    Asana,
    [EnumMember(Value = "asanaTask")]
    AsanaTask,
    [EnumMember(Value = "serviceNowTask")]
    ServiceNowTask,
    [EnumMember(Value = "msTeams")]
    MsTeams,
    [EnumMember(Value = "slack")]
    Slack
  };
}
