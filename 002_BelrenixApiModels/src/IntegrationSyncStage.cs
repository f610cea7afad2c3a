/*
 * Sync stages with camelCase wire texts, declared in alphabetical order of those texts, so the
 * ordinals follow the alphabet: CombineData is 0 and the default, and Start is 9.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum IntegrationSyncStage
  {
    [EnumMember(Value = "combineData")]
    CombineData,
    [EnumMember(Value = "dataRetrieval")]
    DataRetrieval,
    [EnumMember(Value = "delay")]
    Delay,
    [EnumMember(Value = "finishSync")]
    FinishSync,
    [EnumMember(Value = "processSyncResult")]
    ProcessSyncResult,
    [EnumMember(Value = "resume")]
    Resume,
    [EnumMember(Value = "schedule")]
    Schedule,
    [EnumMember(Value = "scheduleApprove")]
    ScheduleApprove,
    [EnumMember(Value = "scheduleDelay")]
    ScheduleDelay,
    [EnumMember(Value = "start")]
    Start,
  };
}
