/*
 * Holds the Jira issue tied to a task integration, namely its id, key, type and project, as
 * settable fields, plus a smaller issue-state type with only id and type.
 */
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models;

public class JiraTaskIntegrationSettings : BaseTaskIntegrationSettings
{
    public override string Class { get; init; } = "JiraTaskIntegrationSettings";
    public string? IssueId { get; set; }
    public string? IssueKey { get; set; }
    public JiraIssueType? IssueType { get; set; }
    public string? ProjectId { get; set; }
}

public class JiraIssueState
{
    public string? IssueId { get; init; }
    public JiraIssueType? IssueType { get; init; }
}
