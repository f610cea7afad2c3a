/*
 * Each domain is written in JSON as the domain name string in its EnumMember value.
 */
using System.Runtime.Serialization;

namespace Belrenix.CLI;

public enum HpDomain
{
    [EnumMember(Value = "belrenix.app")]
    BelrenixApp,
    [EnumMember(Value = "belrenix.eu")]
    BelrenixEU,
    [EnumMember(Value = "belrenixgov.app")]
    BelrenixGov
}
