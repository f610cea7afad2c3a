/*
 * Tests SetPropertyByName and FillFromPropertyBag, which set model properties by name from loosely
 * typed values. The base setter ignores case, skips unknown names and throws ArgumentException
 * when a value can't be assigned. ControlPatch converts its freshness strings first and passes
 * anything it can't convert to that base. IssuePost leaves Source unchanged when a value can't
 * become one.
 */
using Xunit;
using Belrenix.Api.Models;
using Belrenix.Common.Properties;
using NodaTime;

namespace Belrenix.Tests.ApiModels;

public class SettableObjectTests
{
    [Fact]
    public void BaseSettableObject_SetsByNameIgnoringCaseAndSkipsUnknownNames()
    {
        var patch = new LabelPatch();

        // "NOTES" reaches Notes, so names match ignoring case. The unknown name on the next line
        // is dropped without an exception.
        patch.SetPropertyByName("NOTES", "checked");
        patch.SetPropertyByName("noSuchProperty", "x");

        Assert.Equal("checked", patch.Notes);
        // An int can't be assigned to the string property Name, so the base setter throws rather
        // than converting it.
        Assert.Throws<ArgumentException>(() => patch.SetPropertyByName("Name", 5));
    }

    [Fact]
    public void ControlPatch_ConvertsFreshnessStringsAndPassesTheRestToTheBase()
    {
        var patch = new ControlPatch("c1");

        // The trailing Z marks UTC, so the text becomes Instant.FromUtc(2021, 6, 3, 16, 37, 14).
        // "TRUE" is read as true regardless of case.
        patch.SetPropertyByName("freshAsOfDate", "2021-06-03T16:37:14Z");
        patch.SetPropertyByName("ClearFreshAsOfDate", "TRUE");
        patch.SetPropertyByName("freshnessPolicy", "interval");
        // The expected value at 135 shows the period is normalized: P1DT36H, one day plus 36
        // hours, becomes 2 days and 12 hours.
        patch.SetPropertyByName("FreshForDuration", "P1DT36H");
        patch.SetPropertyByName("name", "Access");

        Assert.Equal(Instant.FromUtc(2021, 6, 3, 16, 37, 14), patch.FreshAsOfDate);
        Assert.True(patch.ClearFreshAsOfDate);
        Assert.Equal(FreshnessPolicy.Interval, patch.FreshnessPolicy);
        Assert.Equal(Period.FromDays(2) + Period.FromHours(12), patch.FreshForDuration);
        Assert.Equal("Access", patch.Name);
    }

    [Fact]
    public void ControlPatch_UnconvertibleStringsFallThroughToTheBaseSetter()
    {
        var patch = new ControlPatch();

        // Each string the patch can't convert reaches the base setter unchanged, which can't
        // assign it to the typed property and throws. "yes" is not a boolean. The failed set
        // leaves FreshAsOfDate null.
        Assert.Throws<ArgumentException>(() => patch.SetPropertyByName("FreshAsOfDate", "not a date"));
        Assert.Throws<ArgumentException>(() => patch.SetPropertyByName("FreshnessPolicy", "sometimes"));
        Assert.Throws<ArgumentException>(() => patch.SetPropertyByName("ClearFreshAsOfDate", "yes"));
        Assert.Null(patch.FreshAsOfDate);
    }

    [Fact]
    public void IssuePost_BuildsSourceFromJsonTextOrPropertyBag()
    {
        var post = new IssuePost();

        // Source is accepted as JSON text with camel-case keys, or below as a PropertyBag whose
        // objectType is matched ignoring case.
        post.SetPropertyByName("source", "{\"objectId\": \"c1\", \"objectType\": \"control\"}");
        Assert.Equal("c1", post.Source!.ObjectId);
        Assert.Equal(ObjectType.Control, post.Source.ObjectType);

        post.SetPropertyByName("Source", new PropertyBag { ["objectId"] = "i9", ["objectType"] = "Issue" });
        Assert.Equal("i9", post.Source!.ObjectId);
        Assert.Equal(ObjectType.Issue, post.Source.ObjectType);

        post.SetPropertyByName("summary", "Broken");
        Assert.Equal("Broken", post.Summary);
    }

    [Fact]
    public void IssuePost_LeavesSourceUnchangedForUnusableValues()
    {
        var post = new IssuePost();
        post.SetPropertyByName("Source", new PropertyBag { ["objectId"] = "c1", ["objectType"] = "control" });
        var source = post.Source;

        // An unknown object type, a bag with no objectId and an int are each ignored without an
        // exception. Source therefore keeps the very instance set at 171.
        post.SetPropertyByName("Source", new PropertyBag { ["objectId"] = "x", ["objectType"] = "noSuchType" });
        post.SetPropertyByName("Source", new PropertyBag { ["objectType"] = "issue" });
        post.SetPropertyByName("Source", 42);

        Assert.Same(source, post.Source);
    }

    [Fact]
    public void PendingActionFilter_FillsFromCamelCaseKeysAndKeepsMissingOnes()
    {
        var filter = new PendingActionFilter { ActionTag = "old" };

        // "ARCHIVED" maps to ObjectStatus.Archived. actionTag is absent from the bag, so ActionTag
        // keeps "old".
        filter.FillFromPropertyBag(new PropertyBag { ["status"] = "ARCHIVED", ["triggeringObjectType"] = "control" });

        Assert.Equal(ObjectStatus.Archived, filter.Status);
        Assert.Equal(ObjectType.Control, filter.TriggeringObjectType);
        Assert.Equal("old", filter.ActionTag);

        filter.FillFromPropertyBag(new PropertyBag { ["actionTag"] = "new" });
        Assert.Equal("new", filter.ActionTag);
        Assert.Equal(ObjectStatus.Archived, filter.Status);
    }

    [Fact]
    public void PendingActionFilter_RejectsUnknownValuesAfterKeepingEarlierFields()
    {
        var filter = new PendingActionFilter();

        // Status is already Pending when "spaceship" throws, so fields set before a failure stay
        // set. TriggeringObjectType remains null.
        Assert.Throws<ArgumentException>(() => filter.FillFromPropertyBag(
            new PropertyBag { ["status"] = "pending", ["triggeringObjectType"] = "spaceship" }));
        Assert.Equal(ObjectStatus.Pending, filter.Status);
        Assert.Null(filter.TriggeringObjectType);

        Assert.Throws<ArgumentException>(() => filter.FillFromPropertyBag(new PropertyBag { ["status"] = "gone" }));
    }

    [Fact]
    public void BulkPatches_ShareOneFreshnessPatchAndSetTheFlagOnlyWhenSystemTriggered()
    {
        // Both bulk types put the freshness text into one inner Patch. IsSystemTriggered stays
        // null, not false, unless isSystemTriggered: true is passed.
        var controls = new ControlBulkPatch(["c1", "c2"], "expired");
        var labels = new LabelBulkPatch(["l1"], "fresh", isSystemTriggered: true);

        Assert.Equal(["c1", "c2"], controls.ControlIds);
        Assert.Equal("expired", controls.Patch.Freshness);
        Assert.Null(controls.Patch.IsSystemTriggered);
        Assert.Equal("fresh", labels.Patch.Freshness);
        Assert.True(labels.Patch.IsSystemTriggered);
        Assert.Null(new LabelBulkPatch(["l1"], "fresh").Patch.IsSystemTriggered);
    }
}
