/*
 * Chooses how WriteResponse prints a reply. None prints nothing.
 */
using System.Runtime.Serialization;

namespace Belrenix.CLI;

public enum OutputFormat
{
    [EnumMember(Value = "none")]
    None,
    [EnumMember(Value = "json")]
    Json,
    [EnumMember(Value = "table")]
    Table
}
