/*
 * Boolean switches read as a whole; each one is false unless set, for example when it is missing
 * from incoming JSON.
 */
namespace Belrenix.Api.Models;

public class FeatureFlags
{
  public bool IsEnabledOrgDelete { get; init; }
  public bool IsEnabledOrgAdminNotifications { get; init; }
  public bool IsEnabledOpsAdminNotifications { get; init; }
  public bool IsEnabledIntegrationsDelete { get; init; }
  public bool IsEnabledExternalConnectionAndIntegrationHealthDigestNotification { get; init; }
}
