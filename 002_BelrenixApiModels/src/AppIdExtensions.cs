/*
 * Sorts AppId values into task apps, notification apps and, by exclusion, Hypersync apps.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models;

public static class AppIdExtensions
{
    public static readonly HashSet<AppId> TaskApps =
        new(
        new List<AppId>
        {
            AppId.JiraCloud, AppId.JiraServer, AppId.Asana, AppId.AsanaTask, AppId.ServiceNowTask
        }
    );
    
    public static readonly HashSet<AppId> NotificationApps =
        new(
        new List<AppId>
        {
            AppId.MsTeams, AppId.Slack
        }
    );
    
    public static bool IsTaskApp(this AppId appId)
    {
        return TaskApps.Contains(appId);
    }

    public static bool IsNotificationApp(this AppId appId)
    {
        return NotificationApps.Contains(appId);
    }

    /// <summary>
    /// Any id that is in neither set counts here, so a new AppId is a Hypersync app unless it is
    /// added to one of the sets.
    /// </summary>
    public static bool IsHypersyncApp(this AppId appId)
    {
        return !TaskApps.Contains(appId) && !NotificationApps.Contains(appId);
    }
}
