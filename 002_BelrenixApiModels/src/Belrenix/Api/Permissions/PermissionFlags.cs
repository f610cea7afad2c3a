/*
 * Permission is a set of bits over a long: each granted value is a decimal long parsed from a
 * string, and None, with no bits set, is what Concat and ContainsAllBits start from.
 */
namespace Belrenix.Api.Permissions;

[Flags]
public enum Permission : long
{
    None = 0
}
