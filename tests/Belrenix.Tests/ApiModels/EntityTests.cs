/*
 * Checks the behaviour the API model classes keep beyond plain storage: how a CustomApp becomes a
 * post or patch, how controls and custom fields compare, default and index themselves, how lookups
 * and feature overrides are applied, when freshness counts as expired, and how polymorphic JSON
 * picks a subtype. Objects are built in memory or read from short JSON strings with
 * BelrenixJsonSerializer.
 */
using Xunit;
using Belrenix.Api.Models;
using Belrenix.Common.Json;
using NodaTime;

namespace Belrenix.Tests.ApiModels;

public class EntityTests
{
    [Fact]
    public void CustomApp_TurnsAHypersyncDefinitionIntoPostAndPatch()
    {
        // The definition's appType comes from JSON; the app's own AppType is left at its default,
        // and CreatePost and CreatePatch still accept it.
        var definition = BelrenixJsonSerializer.Deserialize<CustomHypersyncDefinition>(
            "{\"appType\": \"hypersync\", \"authType\": \"oauth\", \"name\": \"Demo\"}")!;
        var app = new CustomApp
        {
            PackageName = "demo-app", PackageVersion = "1.2.0", AppDefinition = definition,
            Files = [new CustomAppFile { Filename = "index.js", Contents = "x" }]
        };

        var post = app.CreatePost();
        var patch = app.CreatePatch();

        Assert.Equal(("demo-app", "1.2.0"), (post.PackageName, post.PackageVersion));
        // The post holds the same definition and file list objects as the app, and the patch the
        // same definition, so later changes to either show in both.
        Assert.Same(definition, post.AppDefinition);
        Assert.Same(app.Files, post.Files);
        Assert.Equal("1.2.0", patch.PackageVersion);
        Assert.Same(definition, patch.AppDefinition);
        Assert.Null(patch.DeploymentStatus);
    }

    [Fact]
    public void CustomApp_RejectsADefinitionOfAnotherAppType()
    {
        var app = new CustomApp { AppType = AppType.HypersyncApp, AppDefinition = new CustomHypersyncDefinition { AppType = AppType.CustomApp } };

        // The message names the definition's type, CustomApp, not the app's HypersyncApp; patch
        // creation fails the same way.
        Assert.Equal("Unsupported AppType: CustomApp", Assert.Throws<ApplicationException>(() => app.CreatePost()).Message);
        Assert.Throws<ApplicationException>(() => app.CreatePatch());
    }

    [Fact]
    public void Control_ComparesTriggerStateAndNamesItself()
    {
        Control Make(string health, params string[] owners) => new()
        {
            Implementation = "impl", TestingStatus = "tested", Owner = "u1", Health = health, Owners = [.. owners]
        };
        var control = Make("healthy", "a");

        // Trigger state counts the owner list and is case-sensitive on health: an extra owner on
        // either side, or "Healthy" against "healthy", makes the states unequal.
        Assert.True(control.TriggerStateIsEqual(Make("healthy", "a")));
        Assert.False(control.TriggerStateIsEqual(Make("healthy", "a", "b")));
        Assert.False(Make("healthy", "a", "b").TriggerStateIsEqual(control));
        Assert.False(control.TriggerStateIsEqual(Make("Healthy", "a")));

        Assert.True(new Control { ControlType = "parent" }.IsParentControl());
        Assert.False(new Control { ControlType = "Parent" }.IsParentControl());
        Assert.Equal("AC-1 Access", new Control { ControlIdentifier = "AC-1", Name = "Access" }.IdName);
        // IdName joins identifier and name with a space and gives the identifier alone when Name
        // is null.
        Assert.Equal("AC-1", new Control { ControlIdentifier = "AC-1" }.IdName);
    }

    [Fact]
    public void CustomField_HasDefaultFollowsTheFieldType()
    {
        // An empty text default still counts, and each type looks only at its own default
        // property, so a text default on a Number or User field is ignored.
        Assert.True(new CustomField { Type = CustomFieldType.Text, DefaultTextValue = "" }.HasDefault);
        Assert.False(new CustomField { Type = CustomFieldType.Number, DefaultTextValue = "5" }.HasDefault);
        Assert.True(new CustomField { Type = CustomFieldType.Date, DefaultDateValue = "2020-01-01" }.HasDefault);
        Assert.False(new CustomField { Type = CustomFieldType.User, DefaultTextValue = "u1" }.HasDefault);
        Assert.True(new CustomField { Type = CustomFieldType.TextMultiSelect, Options = [new() { IsDefault = true }] }.HasDefault);
        Assert.False(new CustomField { Type = CustomFieldType.TextSingleSelect, Options = [new()] }.HasDefault);

        Assert.True(new CustomField { Type = CustomFieldType.User, IsRequired = true }.CsvColumnIsRequired);
        // The required User field has no default, so its column is required; the required Number
        // field has the default 0, and zero is enough to make its column optional.
        Assert.False(new CustomField { Type = CustomFieldType.Number, IsRequired = true, DefaultNumberValue = 0 }.CsvColumnIsRequired);
        // A new field's default Type is one HasDefault does not handle, so it throws rather than
        // returning false.
        Assert.Throws<ArgumentOutOfRangeException>(() => new CustomField().HasDefault);
    }

    [Fact]
    public void CustomField_IndexesOptionsByTextOnFirstReadAndRejectsDuplicates()
    {
        // The index is built on the first read of OptionByTextValue and kept, so the option added
        // afterwards is not in it.
        var field = new CustomField { Options = [new() { Id = "o1", TextValue = "High" }] };

        Assert.Equal("o1", field.OptionByTextValue["High"].Id);
        field.Options.Add(new CustomFieldOption { Id = "o2", TextValue = "Low" });
        Assert.False(field.OptionByTextValue.ContainsKey("Low"));

        var duplicated = new CustomField { Options = [new() { TextValue = "A" }, new() { TextValue = "A" }] };
        // Two options with the same text make building the index throw, so duplicates are not
        // merged.
        Assert.Throws<ArgumentException>(() => duplicated.OptionByTextValue);
    }

    [Fact]
    public void CustomField_IsAvailableOnMatchesEachScopeOnItsOwnKey()
    {
        CustomField On(AvailabilityScope scope, ObjectType type, string id) =>
            new() { AvailableOnEx = [new CustomFieldAvailableOn { Scope = scope, ObjectType = type, ObjectId = id }] };

        // Organization scope matches on object type alone, whatever the ObjectId; Direct scope
        // matches ObjectId against the object's own id and Indirect against the parent id, both
        // whatever the ObjectType. A field with no AvailableOnEx entries is available nowhere.
        Assert.True(On(AvailabilityScope.Organization, ObjectType.Control, "").IsAvailableOn(ObjectType.Control, "c1", "p1"));
        Assert.False(On(AvailabilityScope.Organization, ObjectType.Issue, "c1").IsAvailableOn(ObjectType.Control, "c1", "p1"));
        Assert.True(On(AvailabilityScope.Direct, ObjectType.Issue, "c1").IsAvailableOn(ObjectType.Control, "c1", "p1"));
        Assert.False(On(AvailabilityScope.Direct, ObjectType.Control, "p1").IsAvailableOn(ObjectType.Control, "c1", "p1"));
        Assert.True(On(AvailabilityScope.Indirect, ObjectType.Issue, "p1").IsAvailableOn(ObjectType.Control, "c1", "p1"));
        Assert.False(new CustomField().IsAvailableOn(ObjectType.Control, "c1", "p1"));
    }

    [Fact]
    public void ApiResult_AppliesLookupsToCustomFieldUsersOnFirstRead()
    {
        var alice = new User { UserId = "u1", Email = "alice@example.com" };
        var lookups = new Lookups { User = { ["u1"] = alice } };
        var control = new Control { CustomFields = [new() { UserValue = "u1" }, new() { UserValue = "u2" }] };
        var result = new ApiResult<Control> { Data = control, Lookups = lookups };

        // Lookups are applied when Data is first read, so the first field resolves to the very
        // User object in the table; u2, added after that read, is not applied to the second field.
        Assert.Same(alice, result.Data!.CustomFields[0].UserValueFromLookup);

        lookups.User["u2"] = alice;
        Assert.NotSame(alice, result.Data.CustomFields[1].UserValueFromLookup);
    }

    [Fact]
    public void EffectiveFeature_TakesNonNullOverridesAndNamesTheirSource()
    {
        var feature = new Feature { Id = "f1", Name = "beta", DefaultBooleanValue = true, DefaultIntegerValue = 3 };

        // The override's false replaces the default true, as only a missing override falls back;
        // the integer has no override and keeps 3, yet Source already reports Override.
        var overridden = EffectiveFeature.ApplyOverride(feature, new OrgFeature { OrgBooleanValue = false });
        Assert.Equal((false, 3, FeatureSource.Override), (overridden.EffectiveBooleanValue, overridden.EffectiveIntegerValue, overridden.Source));
        Assert.Equal(("f1", "beta"), (overridden.Id, overridden.Name));

        var plain = EffectiveFeature.ApplyOverride(feature, new OrgFeature());
        Assert.Equal((true, FeatureSource.Default), (plain.EffectiveBooleanValue, plain.Source));
        // An override with no values and no override at all both leave Source as Default.
        Assert.Equal(FeatureSource.Default, EffectiveFeature.ApplyOverride(feature, null).Source);
    }

    [Fact]
    public void EffectiveFeature_IsFeatureEnabledNeedsAnEnabledEntryWithTheExactName()
    {
        List<EffectiveFeature> features =
        [
            new() { Name = "beta", EffectiveBooleanValue = false },
            new() { Name = "beta", EffectiveBooleanValue = true },
            new() { Name = "gamma" }
        ];

        // One enabled entry with the exact name is enough even when another entry of that name is
        // disabled; the match is case-sensitive, and gamma, with no boolean set, is not enabled.
        Assert.True(EffectiveFeature.IsFeatureEnabled(features, "beta"));
        Assert.False(EffectiveFeature.IsFeatureEnabled(features, "Beta"));
        Assert.False(EffectiveFeature.IsFeatureEnabled(features, "gamma"));
        Assert.False(EffectiveFeature.IsFeatureEnabled([], "beta"));
    }

    [Fact]
    public void FreshnessIsExpired_OnlyOnceAnExpirationHasPassed()
    {
        var past = SystemClock.Instance.GetCurrentInstant() - Duration.FromDays(1);
        var future = past + Duration.FromDays(2);

        // Control is checked through the IFreshnessData interface and ExpiredLabel through its own
        // method, and both must give the same answers.
        bool Data(Instant? expiration, Instant? freshAsOf) =>
            ((IFreshnessData)new Control { Expiration = expiration, FreshAsOfDate = freshAsOf }).FreshnessIsExpired();
        bool Expired(Instant? expiration, Instant? freshAsOf) =>
            new ExpiredLabel { Expiration = expiration, FreshAsOfDate = freshAsOf }.FreshnessIsExpired();

        foreach (var check in new Func<Instant?, Instant?, bool>[] { Data, Expired })
        {
            // Expired only when a set expiration has passed: a future or missing expiration is not
            // expired, whether or not a fresh-as-of date is set.
            Assert.True(check(past, null));
            Assert.False(check(future, past));
            Assert.False(check(null, past));
            Assert.False(check(null, null));
        }
    }

    [Fact]
    public void ExpiredFreshnessObject_ReadsIntoTheSubtypeNamedByObjectType()
    {
        // objectType picks the subtype: control, label and vendor each read into their own Expired
        // class with that type's fields.
        var objects = BelrenixJsonSerializer.Deserialize<List<ExpiredFreshnessObject>>(
            "[{\"objectType\": \"control\", \"id\": \"c1\", \"owner\": \"u1\", \"controlType\": \"parent\"}," +
            " {\"objectType\": \"label\", \"id\": \"l1\", \"updatedBy\": \"u2\"}," +
            " {\"objectType\": \"vendor\", \"id\": \"v1\", \"ownerId\": \"u3\"}]")!;

        var control = Assert.IsType<ExpiredControl>(objects[0]);
        Assert.Equal(("c1", "u1", true), (control.Id, control.Owner, control.IsParentControl()));
        Assert.Equal("u2", Assert.IsType<ExpiredLabel>(objects[1]).UpdatedBy);
        Assert.Equal("u3", Assert.IsType<ExpiredVendor>(objects[2]).OwnerId);
        // GetUserKey with null names the property holding each subtype's user; for the vendor a
        // non-null argument comes back as given, and the base class throws.
        Assert.Equal(["Owner", "UpdatedBy", "OwnerId"], objects.Select(o => o.GetUserKey(null)));
        Assert.Equal("CreatedBy", objects[2].GetUserKey("CreatedBy"));
        Assert.Throws<NotImplementedException>(() => new ExpiredFreshnessObject().GetUserKey(null));

        Assert.Contains("\"ownerId\":\"u3\"", BelrenixJsonSerializer.Serialize(objects[2]));
    }

    [Fact]
    public void PolicyVersionAndDocument_CopiesTheVersionAndAttachesTheDocument()
    {
        var created = Instant.FromUtc(2024, 1, 2, 3, 4);
        var version = new PolicyVersion
        {
            Id = "v1", Name = "2024", PolicyId = "p1", DocumentId = "d1", CreatedOn = created,
            UpdatedOn = created, Status = ObjectStatus.Archived, OrgId = "org1", Permissions = ["read"],
            CreatedBy = "u1", UpdatedBy = "u2"
        };
        var document = new Proof();

        var combined = new PolicyVersionAndDocument(version, document);

        Assert.Equal(("v1", "2024", "p1", "d1"), (combined.Id, combined.Name, combined.PolicyId, combined.DocumentId));
        Assert.Equal((created, created, ObjectStatus.Archived), (combined.CreatedOn, combined.UpdatedOn, combined.Status));
        Assert.Equal(("org1", "u1", "u2"), (combined.OrgId, combined.CreatedBy, combined.UpdatedBy));
        Assert.Equal(["read"], combined.Permissions);
        Assert.Same(document, combined.Document);
    }

    [Fact]
    public void ZipDefaults_PadsTheShorterSequenceWithDefaults()
    {
        // The shorter side is padded with its type's default, null here, up to the length of the
        // longer side.
        Assert.Equal([("a", null), ("b", null)], LinkMitigationReqUtil<string, string?>.ZipDefaults(["a", "b"], []));
        Assert.Equal([(null, 1), (null, 2)], LinkMitigationReqUtil<string?, int>.ZipDefaults([], [1, 2]));
    }

    [Fact]
    public void ImportConstants_ConnectionStringsNameTheDatabasePort()
    {
        // Both connection strings must carry the DbPort value followed by a semicolon.
        Assert.Contains($"Port={ImportConstants.DbPort};", ImportConstants.DbBackendUserConnectionString);
        Assert.Contains($"Port={ImportConstants.DbPort};", ImportConstants.DbOpsUserConnectionString);
    }
}
