/*
 * Covers a set of small shared helpers. These are the dictionary-of-sets upsert, whitespace
 * collapsing and identifier quoting, two regex patterns, environment lookup, enum attribute
 * reading, file extensions, deterministic GUIDs, object dumps and the async-local user scope.
 */
using System.Runtime.Serialization;
using Belrenix.Common;
using Belrenix.Common.Util;
using Xunit;

namespace Belrenix.Tests.Common;

public class HelperTests
{
    [Fact]
    public void UpsertSetCreatesTheSetOnceAndReportsNewItems()
    {
        var sets = new Dictionary<string, HashSet<int>>();

        // Returns true only when the item is new to the set. The set for "k" is created on the
        // first call and reused after that.
        Assert.True(sets.UpsertSet<string, HashSet<int>, int>("k", 1));
        Assert.False(sets.UpsertSet<string, HashSet<int>, int>("k", 1));
        Assert.True(sets.UpsertSet<string, HashSet<int>, int>("k", 2));
        Assert.Equal([1, 2], sets["k"]);
    }

    [Fact]
    public void StringExtensionsCollapseWhitespaceAndQuoteEachSegment()
    {
        Assert.Equal("a b c", "  a \n\t b  c ".CollapseWhitespace());
        // Each dot-separated segment is trimmed and wrapped in double quotes, with inner quotes
        // doubled. So " t " becomes "t" and my "db" becomes "my ""db""".
        Assert.Equal("\"cat\".\"my \"\"db\"\"\".\"t\"", "cat.my \"db\". t ".QuoteIdentifier());
    }

    [Fact]
    public void RegexPatternsMatchEmailsAndValueTokens()
    {
        Assert.Matches(RegexPatterns.EmailAddressRegex(), "first.last+tag@mail.example.com");
        // A domain label may not start with a dash.
        Assert.DoesNotMatch(RegexPatterns.EmailAddressRegex(), "no@-dash.com");
        // Group 1 holds the text between the braces.
        Assert.Equal("order.id", RegexPatterns.ValueTokenRegex().Match("x {order.id} y").Groups[1].Value);
    }

    [Fact]
    public void ConfigHelperReturnsSetVariablesAndRefusesMissingOnes()
    {
        // Sets a process-wide variable, which stays set for the rest of the run.
        Environment.SetEnvironmentVariable("BELRENIX_TEST_SET", "v");

        Assert.Equal("v", ConfigHelper.GetEnvironmentVariable("BELRENIX_TEST_SET"));
        Assert.Throws<ArgumentException>(() => ConfigHelper.GetEnvironmentVariable("BELRENIX_TEST_UNSET"));
    }

    private enum Tone { [EnumMember(Value = "loud")] Loud, Quiet }

    [Fact]
    public void GetEnumMemberValueReadsTheAttributeOrGivesNull()
    {
        Assert.Equal("loud", Tone.Loud.GetEnumMemberValue());
        Assert.Null(Tone.Quiet.GetEnumMemberValue());
    }

    [Fact]
    public void GetExtensionGivesTheLowercasedExtensionWithoutItsDot()
    {
        Assert.Equal("txt", FileHelper.GetExtension("dir.v2/Report.TXT"));
        // The dot in the directory name is not taken as an extension, so a file without one gives
        // empty text.
        Assert.Equal(string.Empty, FileHelper.GetExtension("dir.v2/README"));
    }

    [Fact]
    public void CreateDeterministicGuidIsStablePerInput()
    {
        var guid = UUIDHelper.CreateDeterministicGuid("abc");

        Assert.Equal(guid, UUIDHelper.CreateDeterministicGuid("abc"));
        Assert.NotEqual(guid, UUIDHelper.CreateDeterministicGuid("abd"));
        // The result must also match the helper's own GUID pattern.
        Assert.Matches(UUIDHelper.Pattern, guid.ToString());
    }

    [Fact]
    public void DumpListsPublicPropertiesOfAPlainObject()
    {
        // Dump writes the full type name, then one tab-indented "Name: value" line for each public
        // property, all inside braces.
        Assert.Equal($"{typeof(UserContext).FullName}{{\n\tId: u1\n}}\n",
            new UserContext { Id = "u1" }.Dump().ReplaceLineEndings("\n"));
        Assert.Contains("\tCount: 1\n", new List<int> { 5 }.Dump().ReplaceLineEndings("\n"));
    }

    [Fact]
    public void UserContextScopesRestoreTheOuterUser()
    {
        // Each scope restores the value that was current when it opened, so the run ends back at
        // "base".
        AsyncLocalUserContext.UserId = "base";
        using (AsyncLocalUserContext.With("outer"))
        {
            using (AsyncLocalUserContext.With("inner"))
            {
                Assert.Equal("inner", AsyncLocalUserContext.UserId);
            }

            Assert.Equal("outer", AsyncLocalUserContext.UserId);
            // Assigning null reads back as an empty string.
            AsyncLocalUserContext.UserId = null!;
            Assert.Equal("", AsyncLocalUserContext.UserId);
        }

        Assert.Equal("base", AsyncLocalUserContext.UserId);
    }
}
