/*
 * Treats Permission as a bit set: Concat and ContainsAllBits combine values with bitwise OR, and
 * PermissionList holds granted values parsed from decimal strings and checks requests against
 * them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belrenix.Api.Permissions;

public static class Permissions
{
    public static Permission Concat(params Permission[] perms)
    {
        var combined = Permission.None;

        foreach (var perm in perms)
        {
            combined |= perm;
        }

        return combined;
    }

    public static bool ContainsAllBits(this Permission thisPerm, params Permission[] others)
    {
        var otherPerms = Permission.None;

        foreach (var other in others)
            otherPerms |= other;

        // Every bit of every other value must be set here, and with no others the mask is None, so
        // the result is true. Example: 6 holds 4 but not 12.
        return (thisPerm & otherPerms) == otherPerms;
    }
}


public class PermissionList : List<Permission>
{
    public static PermissionList? FromPermissionStrings(List<string>? permissionStrings)
    {
        if (permissionStrings == null)
            return null;

        // Each string must be a decimal long, and a malformed or out-of-range one makes long.Parse
        // throw. Null input gives null, not an empty list.
        return new PermissionList(permissionStrings.Select(
            permString => (Permission)long.Parse(permString)
        ));
    }

    public PermissionList() : base() { }
    public PermissionList(int capacity) : base(capacity) { }
    public PermissionList(IEnumerable<Permission> permissions) : base(permissions) { }

    public bool Grants(params Permission[] requiredPermissions)
    {
        // Each required value must be covered by a single granted entry, so entries 1 and 2 do not
        // grant 3. An empty request is always granted.
        return requiredPermissions.All(
            requiredPerm => this.Any(grantedPerm => grantedPerm.ContainsAllBits(requiredPerm))
            );
    }
}
