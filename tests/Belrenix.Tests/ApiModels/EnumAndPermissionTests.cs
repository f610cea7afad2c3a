/*
 * Checks EnumHelper's mapping between enum values and their attached text, the bit rules of
 * Permissions and PermissionList, the AppId and ObjectType extensions, and how Control parses
 * permission strings and lists its properties.
 */
using Xunit;
using Belrenix.Api;
using Belrenix.Api.Models;
using Belrenix.Api.Permissions;

namespace Belrenix.Tests.ApiModels;

public class EnumAndPermissionTests
{
    [Fact]
    public void EnumHelper_MapsEnumMemberTextToValueAndBack()
    {
        Assert.Equal("manual", EnumHelper.GetEnumName(FreshnessPolicy.Manual));
        Assert.Equal(FreshnessPolicy.Interval, EnumHelper.GetEnumValue<FreshnessPolicy>("interval"));
        Assert.Equal(AppType.HypersyncApp, EnumHelper.GetEnumValue<AppType>("hypersync"));
    }

    [Fact]
    public void EnumHelper_ThrowsForUnknownTextMissingAttributeAndUndefinedValue()
    {
        // Matching is case-sensitive, and a value without attached text or with no defined member
        // throws instead of falling back to its plain name or number.
        Assert.Throws<InvalidOperationException>(() => EnumHelper.GetEnumValue<FreshnessPolicy>("Interval"));
        Assert.Throws<InvalidOperationException>(() => EnumHelper.GetEnumName(NumericBoundaryConstraints.NonZero));
        Assert.Throws<InvalidOperationException>(() => EnumHelper.GetEnumName((FreshnessPolicy)99));
    }

    [Fact]
    public void Permissions_ConcatOrsBitsAndContainsAllBitsNeedsEveryBit()
    {
        var six = Permissions.Concat((Permission)2, (Permission)4);

        Assert.Equal((Permission)6, six);
        Assert.Equal(Permission.None, Permissions.Concat());
        Assert.True(six.ContainsAllBits((Permission)4));
        // Every bit of every argument must be set: 12 is 8 and 4, and 8 is missing from 6; with no
        // arguments the answer is true.
        Assert.False(six.ContainsAllBits((Permission)12));
        Assert.False(six.ContainsAllBits((Permission)2, (Permission)8));
        Assert.True(six.ContainsAllBits());
    }

    [Fact]
    public void PermissionList_ParsesDecimalStringsAndGrantsOnlyWhatOneEntryCovers()
    {
        var list = PermissionList.FromPermissionStrings(["1", "2", "12"])!;

        // Each requested permission must be covered by a single entry: 8 is inside 12, but 3 needs
        // 1 and 2 from two entries and is refused.
        Assert.True(list.Grants((Permission)1, (Permission)2));
        Assert.True(list.Grants((Permission)8));
        Assert.False(list.Grants((Permission)3));
        Assert.True(list.Grants());
        // Entries are read as decimal numbers, so "read" throws; a null list gives null, not an
        // empty list.
        Assert.Null(PermissionList.FromPermissionStrings(null));
        Assert.Throws<FormatException>(() => PermissionList.FromPermissionStrings(["read"]));
    }

    [Fact]
    public void AppIdExtensions_SortTaskNotificationAndOtherAppsIntoHypersync()
    {
        Assert.True(AppId.JiraCloud.IsTaskApp());
        Assert.False(AppId.JiraCloud.IsHypersyncApp());
        Assert.True(AppId.Slack.IsNotificationApp());
        Assert.False(AppId.Slack.IsTaskApp());
        Assert.False(AppId.MsTeams.IsHypersyncApp());

        // An id outside the task and notification groups, such as 1000, counts as hypersync, while
        // JiraCloud and MsTeams do not.
        var unlisted = (AppId)1000;
        Assert.True(unlisted.IsHypersyncApp());
        Assert.False(unlisted.IsTaskApp() || unlisted.IsNotificationApp());
    }

    [Fact]
    public void ObjectTypePluralHelper_MapsEveryTypeToADistinctPluralAndBack()
    {
        Assert.Equal(ObjectTypePlural.People, ObjectType.Person.Pluralize());
        Assert.Equal(ObjectType.Policy, ObjectTypePlural.Policies.Depluralize());

        // The round trip both ways over every value shows each plural is distinct and maps back to
        // its own type.
        foreach (var type in Enum.GetValues<ObjectType>())
            Assert.Equal(type, type.Pluralize().Depluralize());
        foreach (var plural in Enum.GetValues<ObjectTypePlural>())
            Assert.Equal(plural, plural.Depluralize().Pluralize());
    }

    [Fact]
    public void OrgEntityBase_ParsesPermissionsAndListsPropertiesByCamelCaseName()
    {
        var control = new Control { Name = "Access", OrgId = "org1", Permissions = ["6"] };

        Assert.True(control.PermissionList.Grants((Permission)4));
        Assert.False(control.PermissionList.Grants((Permission)1));

        var dictionary = control.ToDictionary();
        Assert.Equal("Access", dictionary["name"]);
        Assert.Equal("org1", dictionary["orgId"]);
        // Keys are camelCase property names and include computed ones such as permissionList.
        Assert.Contains("permissionList", dictionary.Keys);

        Assert.Throws<FormatException>(() => new Control { Permissions = ["x"] }.PermissionList);
    }
}
