/*
 * A log record as it arrives from the service, read with the shared JSON options. Timestamp uses
 * the NodaTime instant converter, Level is matched against the lowercase EnumMember strings, and
 * string fields that are absent stay null.
 */
using System.Runtime.Serialization;
using NodaTime;

namespace Belrenix.CLI.Models;

public class LogEvent
{
    public string? ID { get; init; }
    
    public Instant Timestamp { get; init; }
    
    public LogLevel Level { get; init; }
    
    public string? Message { get; init; }
    
    public string? Detail { get; init; }
    
    public string? OrgId { get; init; }
    
    public string? UserId { get; init; }
}

public enum LogLevel{
    [EnumMember(Value = "debug")]
    Debug,
    [EnumMember(Value = "info")]
    Info,
    [EnumMember(Value = "warning")]
    Warning,
    [EnumMember(Value = "error")]
    Error
}
