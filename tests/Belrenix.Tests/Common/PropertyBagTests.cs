/*
 * Tests PropertyBag, a case-insensitive map whose dotted keys walk through nested bags. The tests
 * cover its JSON text handling, typed reads, union and subset checks, token substitution in
 * PropertyTransformer, and the Instant and Period parsers in Converters.
 */
using System.Text.Json;
using Belrenix.Common.Json;
using Belrenix.Common.Properties;
using NodaTime;
using Xunit;

namespace Belrenix.Tests.Common;

public class PropertyBagTests
{
    [Fact]
    public void DottedPathsSetAndGetNestedBagsIgnoringCase()
    {
        // "Order.Id" creates a nested bag "Order" that holds Id. Later keys in any letter case
        // reach the same bag.
        var bag = new PropertyBag { ["Order.Id"] = 5 };
        bag["order.note"] = "n";
        bag["raw"] = new Dictionary<string, object?> { ["k"] = 1 };
        // A JSON object string is read as a nested bag with whole numbers as long, which is why 2L
        // is expected below.
        bag["json"] = "{\"inner\": {\"x\": 2}}";

        Assert.Equal(5, bag["ORDER.ID"]);
        Assert.Equal("n", bag["order.note"]);
        Assert.Equal(1, bag["raw.k"]);
        Assert.Equal(2L, bag["json.inner.x"]);
        // The path runs through 5, which is a number, so the lookup fails instead of throwing.
        Assert.False(bag.TryGetValue("order.id.deeper", out _));
        Assert.False(bag.TryGetValue("missing", out _));

        // Setting a path through the number puts a bag in its place, and the sibling note
        // survives.
        bag["order.id.deeper"] = 1;
        Assert.Equal(1, bag["order.id.deeper"]);
        Assert.Equal("n", bag["order.note"]);
    }

    [Fact]
    public void UnionOverlaysWholeValuesAndIsSubsetOfComparesValues()
    {
        var source = new PropertyBag { ["x"] = 1, ["y"] = 2 };
        // Union overlays top-level values from the second bag, so "Y" replaces y instead of adding
        // a key.
        var union = PropertyBag.Union(source, new PropertyBag { ["Y"] = 3 });

        Assert.Equal(2, union.Count);
        Assert.Equal(3, union["y"]);
        Assert.True(source.IsSubsetOf(new PropertyBag { ["x"] = 1, ["y"] = 2, ["z"] = 0 }));
        // Subset checks compare values, so y being 3 in the union fails, and so does a null y.
        Assert.False(source.IsSubsetOf(union));
        Assert.False(union.IsSubsetOf(new PropertyBag { ["x"] = 1 }));
        Assert.False(source.IsSubsetOf(new PropertyBag { ["x"] = 1, ["y"] = null }));
    }

    [Fact]
    public void ReplaceAndRemoveMatchKeysIgnoringCaseAndDescendIntoBags()
    {
        // Keys from the source dictionary keep their case, which RawDictionary shows after
        // Replace.
        var bag = new PropertyBag(new Dictionary<string, object?> { ["Name"] = "a", ["n"] = 1 });
        bag["sub.v"] = 1;
        bag["sub.w"] = 2;

        bag.Replace("name", "b");
        bag.Replace("sub.v", 9);
        bag.Remove("sub.w");
        bag.Remove("none");

        Assert.Equal("b", bag.RawDictionary["Name"]);
        Assert.Equal(9, bag["sub.v"]);
        Assert.False(bag.TryGetValue("sub.w", out _));
        // Replace throws when a path passes through a non-bag value such as n = 1.
        Assert.Throws<ArgumentException>(() => bag.Replace("n.x", 1));
        bag.Remove("n");
        // Only Name and the sub bag remain.
        Assert.Equal(2, bag.Count);

        bag["Name"] = "c";
        Assert.Equal("c", bag["name"]);
        // Setting "Name" again overwrites the existing key instead of adding a new one.
        Assert.Equal(2, bag.Count);
    }

    [Fact]
    public void ANullValuePrintsLogsAndSubstitutes()
    {
        var bag = new PropertyBag { ["a"] = 1, ["b"] = null };

        Assert.Equal("{a: 1, b: null}", bag.ToString());
        bag.LogAsDebug(new Serilog.LoggerConfiguration().CreateLogger());
        // A null value becomes empty text in substitution, and TryGetStringValues fails when any
        // requested key is null.
        Assert.Equal("1:", PropertyTransformer.TransformAllMatches("{a}:{b}", bag));
        Assert.False(bag.TryGetStringValues(["a", "b"], out _));
    }

    [Fact]
    public void TryGetValueAsCastsOrReadsJsonText()
    {
        // The constructor parses JSON text. Nested string values stay strings until they are read
        // as a typed value.
        var bag = new PropertyBag("{\"count\": 3, \"text\": \"42\", \"word\": \"abc\", \"nullText\": \"null\", \"list\": [1, 2], \"listText\": \"[4,5]\"}");
        bag["element"] = JsonDocument.Parse("\"el\"").RootElement;
        bag["bags"] = new List<Dictionary<string, object>> { new() { ["a"] = 1 } };

        Assert.True(bag.TryGetValueAs<long>("count", out var count));
        Assert.Equal(3L, count);
        // The text "42" converts to an int. "word" can't be converted, so that read fails.
        Assert.True(bag.TryGetValueAs<int>("text", out var number));
        Assert.Equal(42, number);
        Assert.True(bag.TryGetValueAs<string>("element", out var element));
        Assert.Equal("el", element);
        Assert.False(bag.TryGetValueAs<int>("word", out _));
        // The text "null" stays a string and is not treated as JSON null.
        Assert.True(bag.TryGetValueAs<string>("nullText", out var nullText));
        Assert.Equal("null", nullText);
        Assert.False(bag.TryGetValueAs<int>("missing", out _));

        Assert.True(bag.TryGetValueAsList<long>("list", out var list));
        Assert.Equal([1L, 2L], list);
        // The parsed array holds longs, and reading them as int fails. The text "[4,5]", by
        // contrast, is parsed straight to int.
        Assert.False(bag.TryGetValueAsList<int>("list", out _));
        Assert.True(bag.TryGetValueAsList<int>("listText", out var listText));
        Assert.Equal([4, 5], listText);
        // Each dictionary in the list comes back wrapped as a PropertyBag.
        Assert.True(bag.TryGetValueAsList<PropertyBag>("bags", out var bags));
        Assert.Equal(1, bags[0]["a"]);
        Assert.False(bag.TryGetValueAsList<int>("word", out _));
    }

    [Fact]
    public void JsonConverterReadsTypedValuesAndWritesThemBack()
    {
        // The converter maps JSON numbers to long or double and ISO date text to a UTC DateTime.
        // Arrays become lists that may hold null, objects become nested bags, and null properties
        // are dropped.
        var bag = BelrenixJsonSerializer.Deserialize<PropertyBag>(
            """{"userId":"u1","n":3,"d":3.5,"ok":true,"gone":null,"at":"2024-01-02T03:04:05Z","sub":{"x":[1,"a",null]}}""")!;

        Assert.Equal(3L, bag["n"]);
        Assert.Equal(3.5, bag["d"]);
        Assert.Equal(true, bag["ok"]);
        Assert.False(bag.TryGetValue("gone", out _));
        Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc), bag["at"]);
        Assert.Equal(new List<object?> { 1L, "a", null }, bag["sub.x"]);

        bag["userId"] = "u2";
        Assert.Equal("u2", bag["USERID"]);
        // Six keys remain: gone was dropped, and the userId write only replaced its value.
        Assert.Equal(6, bag.Count);

        bag["raw"] = new Dictionary<string, object?> { ["when"] = Instant.FromUnixTimeSeconds(0) };
        var json = BelrenixJsonSerializer.Serialize(bag);
        // A DateTime is written with seven fractional digits, while an Instant inside a raw
        // dictionary keeps its NodaTime ISO form. Reading the JSON back yields an equal DateTime.
        Assert.Contains("\"at\":\"2024-01-02T03:04:05.0000000Z\"", json);
        Assert.Contains("\"raw\":{\"when\":\"1970-01-01T00:00:00Z\"}", json);
        Assert.Equal(bag["at"], new PropertyBag(json)["at"]);
        // Only a JSON object can become a bag.
        Assert.Throws<JsonException>(() => BelrenixJsonSerializer.Deserialize<PropertyBag>("[1]"));
    }

    [Fact]
    public void TransformAllMatchesSubstitutesResolvableTokensOnly()
    {
        var bag = new PropertyBag { ["order.id"] = 7, ["at"] = new DateTime(2024, 1, 2, 0, 0, 0, DateTimeKind.Utc) };

        // Tokens resolve case-insensitively through dotted paths and a DateTime prints in
        // round-trip form. A token that can't be resolved stays as written.
        Assert.Equal("7/7 2024-01-02T00:00:00.0000000Z {nope}",
            PropertyTransformer.TransformAllMatches("{Order.Id}/{order.id} {at} {nope}", bag));
    }

    [Fact]
    public void ConvertersParseInstantsAndPeriodsOrGiveNull()
    {
        var expected = Instant.FromUtc(2024, 1, 2, 3, 4, 5);

        Assert.Equal(expected, Converters.InstantFromString("2024-01-02T03:04:05Z"));
        // The offset is applied, so 05:04 at +02:00 is 03:04 UTC.
        Assert.Equal(expected, Converters.InstantFromString("2024-01-02T05:04:05+02:00"));
        // A bare number is read as seconds, so 1.5 gives 1500 ms.
        Assert.Equal(Instant.FromUnixTimeMilliseconds(1500), Converters.InstantFromString("1.5"));
        Assert.Null(Converters.InstantFromString("soon"));
        // A count of seconds this large gives null instead of an Instant.
        Assert.Null(Converters.InstantFromString("1700000000000"));
        // Empty text falls back to the given default.
        Assert.Equal(expected, Converters.InstantFromStringWithDefault("", expected));
        // The period is normalized: 36 hours carry into a day, giving 2 days and 12 hours.
        Assert.Equal(Period.FromDays(2) + Period.FromHours(12), Converters.PeriodFromString("P1DT36H"));
        Assert.Null(Converters.PeriodFromString("1 day"));
    }
}
