/*
 * Base for the settings of task integrations such as Asana and Jira tasks; each subclass names its
 * own Class.
 */
namespace Belrenix.Api.Models;

public class BaseTaskIntegrationSettings : IntegrationSettings
{
}
