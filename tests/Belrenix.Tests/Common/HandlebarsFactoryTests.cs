/*
 * Renders templates from HandlebarsFactory against one parsed JSON document. The tests cover path
 * access and the each and if helpers over JSON arrays and objects. They also cover the custom
 * equals, notEquals, or and formatDate helpers, including how those helpers check their argument
 * counts.
 */
using System.Text.Json;
using Belrenix.Common.Template.Adapter;
using HandlebarsDotNet;
using Xunit;

namespace Belrenix.Tests.Common;

public class HandlebarsFactoryTests
{
    private const string Json = """
        {"name":"Ann","n":7,"d":2.5,"zero":0,"ts":86400,"tags":["a","b"],"none":[],
         "user":{"address":{"city":"Oslo"},"age":30},"people":[{"name":"P"},{"name":"Q"}]}
        """;

    private static string Render(string template, object context) =>
        new HandlebarsFactory().CreateHandlebars().Compile(template)(context);

    [Fact]
    public void JsonContextRendersPathsAndEachOverArraysAndObjects()
    {
        const string template = "{{name}} {{user.address.city}} {{n}} {{d}} {{tags.[1]}} {{missing}}|" +
            "{{#each tags}}{{@index}}{{this}}{{/each}}|{{#each people}}{{name}}{{#if @last}}.{{/if}}{{/each}}|" +
            "{{#each user}}{{@key}}{{/each}}|{{#if none}}y{{else}}none{{/if}} {{#if tags}}y{{else}}none{{/if}}";
        const string expected = "Ann Oslo 7 2.5 b |0a1b|PQ.|addressage|none y";

        // A JsonElement and a whole JsonDocument must render alike. A missing path renders empty,
        // each over an object yields its keys, and an empty array counts as false.
        Assert.Equal(expected, Render(template, JsonDocument.Parse(Json).RootElement));
        Assert.Equal(expected, Render(template, JsonDocument.Parse(Json)));
    }

    [Theory]
    [InlineData("{{#equals name \"Ann\"}}y{{else}}n{{/equals}}{{#equals n \"7\"}}y{{else}}n{{/equals}}{{#equals name n}}y{{else}}n{{/equals}}", "yyn")]
    [InlineData("{{#notEquals name \"Bob\"}}y{{else}}n{{/notEquals}}{{#notEquals n 7}}y{{else}}n{{/notEquals}}", "yn")]
    [InlineData("{{#or zero n}}y{{else}}n{{/or}}{{#or missing zero}}y{{else}}n{{/or}}{{#or missing n}}y{{else}}n{{/or}}", "yny")]
    [InlineData("{{formatDate ts}}", "Friday, January 02 1970")]
    public void HelpersReadJsonValuesAsStringsAndNumbers(string template, string expected)
    {
        Assert.Equal(expected, Render(template, JsonDocument.Parse(Json).RootElement));
    }

    [Theory]
    [InlineData("{{#equals name}}y{{/equals}}")]
    [InlineData("{{#notEquals name n zero}}y{{/notEquals}}")]
    [InlineData("{{#or n}}y{{/or}}")]
    [InlineData("{{formatDate ts n}}")]
    public void HelpersRefuseTheWrongNumberOfArguments(string template)
    {
        Assert.Throws<HandlebarsException>(() => Render(template, JsonDocument.Parse(Json).RootElement));
    }
}
