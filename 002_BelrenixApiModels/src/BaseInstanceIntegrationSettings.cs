/*
 * Base for the settings of integrations with an app instance, such as a Jira host; each subclass
 * names its own Class.
 */
namespace Belrenix.Api.Models;

public class BaseInstanceIntegrationSettings : IntegrationSettings
{
}
