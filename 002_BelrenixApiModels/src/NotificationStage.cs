/*
 * Notification processing stages with camelCase wire texts, numbered by declaration from Queued at
 * 0 to Finish at 10, so an unset stage reads as Queued. The email steps (ConvertEmail 5, SendEmail
 * 6) come before the integration and external steps (7 to 9).
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum NotificationStage
  {
    [EnumMember(Value = "queued")]
    Queued,
    [EnumMember(Value = "start")]
    Start,
    [EnumMember(Value = "lookupOrg")]
    LookupOrg,
    [EnumMember(Value = "lookupConfig")]
    LookupConfig,
    [EnumMember(Value = "lookupDeliveryMechanisms")]
    LookupDeliveryMechanisms,
    [EnumMember(Value = "convertEmail")]
    ConvertEmail,
    [EnumMember(Value = "sendEmail")]
    SendEmail,
    [EnumMember(Value = "lookupIntegrations")]
    LookupIntegrations,
    [EnumMember(Value = "convertExternal")]
    ConvertExternal,
    [EnumMember(Value = "sendExternal")]
    SendExternal,
    [EnumMember(Value = "finish")]
    Finish
  };
}
