/*
 * Holds the settings of a Jira host integration: a list of completed task statuses and the Jira
 * projects. Each project has a selection flag, a default issue type and a map from string keys to
 * lists of Jira statuses. Issue types and statuses are each a name and id pair.
 */
namespace Belrenix.Api.Models;

public class JiraHostIntegrationSettings : BaseInstanceIntegrationSettings
{
    public override string Class { get; init; } = "JiraHostIntegrationSettings";
    public List<JiraStatus> CompletedStatuses { get; init; } = new List<JiraStatus>();
    public List<JiraProject> Projects { get; init; } = new List<JiraProject>();
}

public class JiraProject
{
    public string Id { get; init; } = "";
    public string Key { get; init; } = "";
    public bool IsSelected { get; init; }
    public JiraIssueType DefaultIssueType { get; init; } = new JiraIssueType();
    public Dictionary<string, List<JiraStatus>> StatusMap { get; init; } = new Dictionary<string, List<JiraStatus>>();
}

public class JiraIssueType
{
    public string Name { get; init; } = "";
    public string Id { get; init; } = "";
}

public class JiraStatus
{
    public string Name { get; init; } = "";
    public string Id { get; init; } = "";
}
