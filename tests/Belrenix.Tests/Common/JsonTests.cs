/*
 * Checks the three option sets of BelrenixJsonSerializer against one sample record. All write
 * camelCase names, leave nulls out and give NodaTime values as ISO text, and each has its own enum
 * form. The file also covers a round trip and the per-property size log written by JsonHelper.
 */
using System.Runtime.Serialization;
using Belrenix.Common.Json;
using NodaTime;
using Serilog;
using Xunit;

namespace Belrenix.Tests.Common;

/// <summary>
/// The EnumMember value supplies the wire text for DarkRed.
/// </summary>
public enum Shade { [EnumMember(Value = "dark-red")] DarkRed, LightBlue }

/// <summary>
/// This marker makes the default options write Level as a number.
/// </summary>
[JsonNumericEnum]
public enum Level { Low, High }

public record Sample(Shade Shade, Level Level, string? Missing, Instant At, Period Every, Dictionary<Shade, int> Counts);

public class JsonTests
{
    private static readonly Sample s_sample = new(Shade.DarkRed, Level.High, null, Instant.FromUnixTimeSeconds(0),
        Period.FromDays(2), new() { [Shade.LightBlue] = 2 });

    [Fact]
    public void EachOptionSetWritesCamelCaseWithoutNullsAndItsOwnEnumForm()
    {
        const string common = "\"at\":\"1970-01-01T00:00:00Z\",\"every\":\"P2D\"";

        // The default options write Shade as its EnumMember text and Level as a number. Missing is
        // left out, and enum dictionary keys are written in camelCase.
        Assert.Equal("{\"shade\":\"dark-red\",\"level\":1," + common + ",\"counts\":{\"lightBlue\":2}}",
            BelrenixJsonSerializer.Serialize(s_sample, BelrenixJsonSerializer.DefaultApiSerializationOptions));
        // NoEnum writes every enum as a number.
        Assert.StartsWith("{\"shade\":0,\"level\":1," + common,
            BelrenixJsonSerializer.Serialize(s_sample, BelrenixJsonSerializer.NoEnumSerializationOptions));
        // FullEnum writes every enum as text, with Level in camelCase as "high".
        Assert.StartsWith("{\"shade\":\"dark-red\",\"level\":\"high\"," + common,
            BelrenixJsonSerializer.Serialize(s_sample, BelrenixJsonSerializer.FullEnumSerializationOptions));
    }

    [Fact]
    public void DefaultOptionsReadEnumMemberTextAndEnumDictionaryKeysBack()
    {
        var json = BelrenixJsonSerializer.Serialize(s_sample, BelrenixJsonSerializer.DefaultApiSerializationOptions);

        var read = BelrenixJsonSerializer.Deserialize<Sample>(json, BelrenixJsonSerializer.DefaultApiSerializationOptions)!;

        // A record compares its Dictionary member by reference, so Counts is copied from the
        // result before the comparison and checked separately below.
        Assert.Equal(s_sample with { Counts = read.Counts }, read);
        Assert.Equal(2, read.Counts[Shade.LightBlue]);
    }

    [Fact]
    public void LogObjectSizeByPropertyLogsSizesLargestFirstAndSwallowsFailures()
    {
        var sink = new ListSink();
        // Replaces the global Serilog logger so that the helper's output lands in this sink.
        Log.Logger = new LoggerConfiguration().WriteTo.Sink(sink).CreateLogger();

        JsonHelper.LogObjectSizeByProperty(new { a = 1, bb = "xy", list = new[] { new { c = 1 } } }, "sizeProbe");
        // A null input, and an object whose property can't be serialized, must log rather than
        // throw.
        JsonHelper.LogObjectSizeByProperty(null!, "nullProbe");
        JsonHelper.LogObjectSizeByProperty(new { Bad = new Func<int>(() => 1) }, "badProbe");

        var report = sink.Rendered().Single(line => line.Contains("sizeProbe"));
        // Sizes are bytes of JSON text: "xy" is 4 with its quotes and [{"c":1}] is 9. The object
        // totals 14, which is 1 + 4 + 9. Children are listed largest first with their share of the
        // parent, so 9/14 gives 64.3%.
        Assert.Equal("""
            Size analysis for sizeProbe:
            ├─ sizeProbe: 14 B [Object]
              ├─ list: 9 B (64.3%) [Array]
              ├─ bb: 4 B (28.6%) [String]
              └─ a: 1 B (7.1%) [Number]
              ├─ sizeProbe.list: 9 B [Array]
                ├─ Length: 1
                └─ Avg element: 9 B
                ├─ sizeProbe.list[0]: 1 B [Object]
                  └─ c: 1 B (100.0%) [Number]
                  └─ sizeProbe.list[0].c: 1 B [Number]
            """, report.ReplaceLineEndings("\n"));
        Assert.Contains(sink.Rendered(), line => line.Contains("nullProbe") && line.Contains("is null"));
        // The serialization failure must show up as an Error event that carries the exception.
        Assert.Contains(sink.Events, logEvent => logEvent.Level == Serilog.Events.LogEventLevel.Error && logEvent.Exception != null
            && logEvent.RenderMessage().Contains("badProbe"));
    }
}
