/*
 * Checks how a DateParser, made by a shared DateParserFactory from a user's language, locale and
 * time zone, prints instants as local dates and reads CSV date text back as noon in the user's
 * zone. For wraps those three settings in a User; the last test instead resolves the user by id
 * through FromContext, using the Context and UserList fixtures at the end.
 */
using Xunit;
using System.Globalization;
using Belrenix.Api.Models;
using Microsoft.Extensions.Logging.Abstractions;
using NodaTime;

namespace Belrenix.Tests.ApiModels;

public class DateParserTests
{
    private static readonly DateParserFactory s_factory = new(NullLogger<DateParser>.Instance);

    private static DateParser For(string language, string locale, string timeZone = "UTC") =>
        s_factory.FromLocalizableObject(new User { Language = language, Locale = locale, TimeZone = timeZone });

    [Fact]
    public void InstantToString_PrintsTheLocalDateWithTheLocaleFirstPattern()
    {
        // 20:00 UTC on 24 October is 05:00 on the 25th in Tokyo (UTC+9), so only the Tokyo line
        // moves to the next day; an unknown zone name does not throw, and de-AT prints month first
        // like en-US.
        var instant = Instant.FromUtc(2019, 10, 24, 20, 0);

        Assert.Equal("10/25/2019", For("en", "US", "Asia/Tokyo").InstantToString(instant));
        Assert.Equal("24.10.2019", For("de", "DE").InstantToString(instant));
        Assert.Equal("2019/10/24", For("ja", "JP", "no/such-zone").InstantToString(instant));
        Assert.Equal("Oct 24 2019", For("en", "US").InstantToString(instant, useMonthAbbreviation: true));
        Assert.Equal("10/24/2019", For("de", "AT").InstantToString(instant));
    }

    [Fact]
    public void CsvStringToInstant_TriesPatternsInOrderAndReturnsNoonInTheUserZone()
    {
        var newYork = For("en", "US", "America/New_York");

        // The time and UTC suffix are dropped and 24 cannot be a month, so the text reads day
        // first; noon on 24 October in New York (UTC-4 then) is 16:00 UTC, and noon on 4 March
        // (UTC-5 then) is 17:00 UTC.
        Assert.Equal(Instant.FromUtc(2019, 10, 24, 16, 0), newYork.CsvStringToInstant("24/10/2019 16:37:14 UTC"));
        Assert.Equal(Instant.FromUtc(2021, 3, 4, 17, 0), newYork.CsvStringToInstant("03/04/2021"));
        Assert.Equal(Instant.FromUtc(2019, 7, 12, 12, 0), For("en", "GB").CsvStringToInstant("12/07/19"));
    }

    [Fact]
    public void CsvStringToInstant_RejectsTextThatMatchesNoPattern()
    {
        var parser = For("en", "US");

        Assert.Throws<ArgumentException>(() => parser.CsvStringToInstant("2019-13-45"));
        Assert.False(parser.CsvStringIsParsable(""));
        Assert.True(parser.CsvStringIsParsable("1/2/20"));
    }

    [Fact]
    public void InstantToString_WritesSlovenianDatesDayFirstWithTheCultureSeparatorThatParsingReadsBack()
    {
        // The separator comes from the runtime's culture data, so the check holds whichever
        // character that data gives for sl-SI.
        var separator = new CultureInfo("sl-SI").DateTimeFormat.DateSeparator;
        var parser = For("sl", "SI");
        var printed = parser.InstantToString(Instant.FromUtc(2019, 7, 12, 9, 0));

        Assert.Equal($"12{separator}07{separator}2019", printed);
        Assert.Equal(Instant.FromUtc(2019, 7, 12, 12, 0), parser.CsvStringToInstant(printed + " 16:37:14 UTC"));
    }

    [Fact]
    public void DateParserFactory_FromContextUsesTheContextUsersLocaleAndRejectsUnknownUsers()
    {
        var users = new UserList(new User { UserId = "u1", Language = "de", Locale = "DE", TimeZone = "Europe/Berlin" });

        var parser = s_factory.FromContext(new Context("u1"), users);
        // 23:30 UTC on 31 December is 00:30 on 1 January in Berlin (UTC+1), which shows the user's
        // zone was applied.
        Assert.Equal("01.01.2020", parser.InstantToString(Instant.FromUtc(2019, 12, 31, 23, 30)));

        Assert.Throws<ArgumentException>(() => s_factory.FromContext(new Context("u2"), users));
        Assert.Throws<ArgumentNullException>(() => new DateParserFactory(null!));
    }

    private sealed record Context(string UserId) : IUserContext;

    /// <summary>
    /// Only Users and UserIdToUser hold the users; the other two maps are always empty.
    /// </summary>
    private sealed class UserList(params User[] users) : IUserCollection
    {
        public IReadOnlyList<IUser> Users => users;
        public IReadOnlyDictionary<string, IUser> EmailToUser => new Dictionary<string, IUser>();
        public IReadOnlyDictionary<string, IUser> IdToUser => new Dictionary<string, IUser>();
        public IReadOnlyDictionary<string, IUser> UserIdToUser => users.ToDictionary(u => u.UserId, u => (IUser)u);
    }
}
