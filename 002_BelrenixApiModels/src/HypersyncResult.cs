/*
 * Outcome codes for a Hypersync run: one success value and twelve failures, each failure's wire
 * text beginning with "failure". Success is ordinal 0, so a result field that is never assigned
 * reads as Success rather than as any failure.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum HypersyncResult
  {
    [EnumMember(Value = "success")]
    Success,
    [EnumMember(Value = "failureBadRequest")]
    FailureBadRequest,
    [EnumMember(Value = "failureForbidden")]
    FailureForbidden,
    [EnumMember(Value = "failureIncomplete")]
    FailureIncomplete,
    [EnumMember(Value = "failureInvalidParameter")]
    FailureInvalidParameter,
    [EnumMember(Value = "failureNotFound")]
    FailureNotFound,
    [EnumMember(Value = "failureSyncTooLarge")]
    FailureSyncTooLarge,
    [EnumMember(Value = "failureTooManyRequests")]
    FailureTooManyRequests,
    [EnumMember(Value = "failureUnauthorized")]
    FailureUnauthorized,
    [EnumMember(Value = "failureBelrenixUserInactive")]
    FailureBelrenixUserInactive,
    [EnumMember(Value = "failureBelrenixUserUnauthorized")]
    FailureBelrenixUserUnauthorized,
    [EnumMember(Value = "failureUnexpected")]
    FailureUnexpected,
    /// <summary>
    /// FailureUnknown is last, at ordinal 12; a member appended after it leaves every earlier
    /// ordinal unchanged.
    /// </summary>
    [EnumMember(Value = "failureUnknown")]
    FailureUnknown
  };
}
