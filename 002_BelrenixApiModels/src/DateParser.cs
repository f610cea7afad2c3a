/*
 * Converts between instants and date text for one user. The constructor fixes a language/locale, a
 * matching CultureInfo and a time zone id, taken either from an ILocalizable or from the user
 * found for the current context. InstantToString shifts an instant into that zone and prints it
 * with the locale's first pattern from s_datePatterns. CsvStringToInstant goes the other way: it
 * tries every pattern of the locale in order and returns noon of the parsed day in that zone.
 * CsvStringIsParsable runs the same parse and reports only success or failure, and an unknown
 * locale falls back to en-US and an unknown zone to UTC.
 */
using System.Globalization;
using Microsoft.Extensions.Logging;
using NodaTime;
using NodaTime.Text;

namespace Belrenix.Api.Models
{
    public class DateParser : IDateParser
    {
        /// <summary>
        /// Culture used by every NodaTime pattern here; it supplies the month names for MMM and the
        /// date separator that "/" stands for.
        /// </summary>
        private readonly CultureInfo _culture;
        /// <summary>
        /// Always a key of s_datePatterns, because the constructor ensures it, so the table lookups
        /// in InstantToString and CsvStringToInstant cannot miss.
        /// </summary>
        private readonly string _langLocale;
        /// <summary>
        /// Tzdb zone id, kept as given; it is resolved again on each call rather than once here.
        /// </summary>
        private readonly string _timeZone;

        /// <summary>
        /// Used only for warnings about an unknown zone or a malformed pattern; the constructor
        /// rejects null.
        /// </summary>
        private readonly ILogger<DateParser> _logger;

        /// <summary>
        /// Normalizes the locale before building the culture, so the culture and the pattern table
        /// always agree.
        /// </summary>
        public DateParser(ILocalizable localizableObject, ILogger<DateParser> logger)
        {
            if (localizableObject == null) {
                throw new ArgumentNullException(nameof(localizableObject));
            }

            var langLocale = localizableObject.LanguageLocale;

            // Keys compare ordinally and case-sensitively, so "en-us" or "de-AT" falls back to
            // en-US. A null locale makes ContainsKey throw ArgumentNullException.
            if (!s_datePatterns.ContainsKey(langLocale)) {
                langLocale = "en-US";
            }

            _langLocale = langLocale;

            _culture = new CultureInfo(_langLocale);

            // Never null after this line; a missing or unknown id only shows up later, as a UTC
            // fallback with a warning.
            _timeZone = localizableObject.TimeZone ?? "";

            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Resolves the user for the current context first, then runs the other constructor with
        /// that user's locale and zone.
        /// </summary>
        public DateParser(IUserContext context, IUserCollection users, ILogger<DateParser> logger)
            : this(GetUser(context, users), logger)
        {
        }

        /// <summary>
        /// Static because it runs inside the this(...) initializer, before the instance exists. A
        /// null context or UserId throws ArgumentNullException. An id that is absent from
        /// UserIdToUser, or that maps to null, throws ArgumentException naming the id.
        /// </summary>
        private static IUser GetUser(IUserContext context, IUserCollection users)
        {
            if (context?.UserId == null) {
                throw new ArgumentNullException(nameof(context));
            }

            if (!users.UserIdToUser.TryGetValue(context.UserId, out var user) || user == null) {
                throw new ArgumentException("originating user with id " + context.UserId + " not found");
            }

            return user;
        }

        /// <summary>
        /// Prints only the calendar date as seen in the user's zone, using the locale's first
        /// pattern, and drops the time of day. Example for en-US in Asia/Tokyo: 2019-10-24T20:00Z
        /// is 05:00 on 25 October there, so the result is "10/25/2019".
        /// </summary>
        public string InstantToString(Instant instant, bool useMonthAbbreviation = false)
        {
            // Looked up on every call; an id that Tzdb doesn't know gives null, and the date is
            // then taken in UTC.
            var timeZone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(_timeZone);

            if (timeZone == null) {
                _logger.LogWarning("could not identify user timezone. defaulting to UTC");
                timeZone = DateTimeZone.Utc;
            }

            var patterns = s_datePatterns[_langLocale];

            // Keeps patterns[0] from throwing on an empty list in the table.
            if (patterns.Count == 0) {
                throw new InvalidOperationException("could not find a pattern for the current language/locale");
            }

            var zonedDateTime = new ZonedDateTime(instant, timeZone);
            // Year, month and day come from the zoned value, so the date is the user's local date,
            // not the UTC one.
            var localDate = new LocalDate(zonedDateTime.Year, zonedDateTime.Month, zonedDateTime.Day);

            var pattern = patterns[0];

            // Turns the numeric month into the culture's abbreviated name and the separator into a
            // literal space. For en-US, "MM/dd/yyyy" becomes "MMM dd yyyy", which gives "Oct 24
            // 2019".
            if (useMonthAbbreviation) {
                pattern = pattern.Replace("MM", "MMM").Replace("/", " ");
            }

            // In a NodaTime pattern "/" is the culture's date separator, so de-DE prints
            // "24.10.2019" from "dd/MM/yyyy".
            return LocalDatePattern.Create(pattern, _culture).Format(localDate);
        }

        /// <summary>
        /// Runs the full parse and turns its ArgumentException into false. A null string throws
        /// NullReferenceException from Split, which is not caught here.
        /// </summary>
        public bool CsvStringIsParsable(string csvStr)
        {
            try {
                CsvStringToInstant(csvStr);
            } catch (ArgumentException) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads only the date, and the result is 12 hours after the start of that day in the
        /// user's zone. Patterns are tried in table order and the first one that matches wins; if
        /// none matches, ArgumentException is thrown.
        /// </summary>
        public Instant CsvStringToInstant(string csvStr)
        {
            // Strip off timezone if given a full string representation like 2021-06-03 16:37:14 UTC, just keep date.
            // A date separator with a space in it (". " for sl-SI) adds words to each of the date's two separators.
            var dateWords = 1 + 2 * (_culture.DateTimeFormat.DateSeparator.Split().Length - 1);
            var strippedCsvStr = string.Join(" ", csvStr.Split().Take(dateWords));

            // Same fallback as in InstantToString: an unknown zone id is read as UTC.
            var timeZone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(_timeZone);

            if (timeZone == null) {
                _logger.LogWarning("could not identify user timezone. defaulting to UTC");
                timeZone = DateTimeZone.Utc;
            }

            // Example in en-US: "24/10/2019" fails every month-first pattern, since 24 is no
            // month, and "dd/MM/yyyy" then reads it as 24 October 2019. A value like "03/04/2021"
            // matches "MM/dd/yyyy" first and becomes 4 March.
            foreach (var pattern in s_datePatterns[_langLocale]) {
                try {
                    // A pattern is built for each attempt. Parse reports a mismatch through
                    // Success rather than by throwing, and Value may only be read once parsing has
                    // succeeded.
                    var parseResult = LocalDatePattern.Create(pattern, _culture).Parse(strippedCsvStr);
                    if (!parseResult.Success) {
                        continue; // eat it and move on!
                    }

                    var localDate = parseResult.Value;

                    // set date time to noon in the target timezone
                    var localDatetimeNoon = localDate.AtStartOfDayInZone(timeZone);
                    // AtStartOfDayInZone gives the first valid instant of the day, even when a DST
                    // change skips midnight, and adding 12 elapsed hours then lands near noon.
                    // Example in America/New_York: 24 October 2019 starts at 04:00Z, so the result
                    // is 16:00Z, which InstantToString in that zone prints back as 10/24/2019.
                    localDatetimeNoon = localDatetimeNoon.PlusHours(12);

                    return localDatetimeNoon.ToInstant();

                } catch (InvalidPatternException ex) {
                    _logger.LogWarning(ex, "invalid date parse pattern detected for " + _langLocale);
                }
            }

            // Reached when the string matched no pattern of the locale, empty input included.
            throw new ArgumentException("unable to parse the provided csv string");
        }

        /// <summary>
        /// Static and shared by all instances. Each key is an exact culture name that must also be
        /// valid for CultureInfo, because the constructor builds a culture from it, and a locale
        /// missing here is handled as en-US. In every pattern "/" means that culture's date
        /// separator, which is why the example comments show dots or dashes for some locales.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, IReadOnlyList<string>> s_datePatterns = new Dictionary<string, IReadOnlyList<string>> {
            // Patterns for all supported language/locales must be added here.

            // The order of the patterns in each List represents the preference when using InstantToString.
            // Parsing patterns are only used in CsvStringToInstant where all patterns are tried indiscriminately.

            {"fr-FR", new List<string> {
                "dd/MM/yyyy", // 11/05/2019
                "dd/MM/yy",   // 11/05/19
                "dd/M/yyyy",  // 11/5/2019
                "dd/M/yy"     // 11/5/19
            }},
            {"nb-NO", new List<string> {
                "dd/MM/yyyy", // 10/07/2019
                "dd/MM/yy",   // 10/07/19
                "dd/M/yyyy",  // 10/7/2019
                "dd/M/yy"     // 10/7/19
            }},
            {"zh-HK", new List<string> {
                "dd/MM/yyyy", // 05/11/2019
                "dd/MM/yy",   // 05/11/19
                "dd/M/yyyy",  // 05/11/2019
                "dd/M/yy",    // 05/11/19
                "yyyy/MM/dd", // 2019/05/11
                "yyyy/M/dd",  // 2019/5/11
                "yy/MM/dd",   // 19/05/11
                "yy/M/dd"     // 19/5/11
            }},
            {"bg-BG", new List<string> {
                "dd/MM/yyyy", // 12/07/2019
                "dd/MM/yy",   // 12/07/19
                "dd/M/yyyy",  // 12/7/2019
                "dd/M/yy"     // 12/7/19
            }},
            {"zh-CN", new List<string> {
                "dd/MM/yyyy", // 24/10/2019
                "dd/MM/yy",   // 24/10/19
                "dd/M/yyyy",  // 24/10/2019
                "dd/M/yy",    // 24/10/19
                "yyyy/MM/dd", // 2019/10/24
                "yyyy/M/dd",  // 2019/10/24
                "yy/MM/dd",   // 19/10/24
                "yy/M/dd"     // 19/10/24
            }},
            {"fr-RE", new List<string> {
                "yyyy/MM/dd", // 2019/10/24
                "yyyy/M/dd",  // 2019/10/24
                "yy/MM/dd",   // 19/10/24
                "yy/M/dd"     // 19/10/24
            }},
            {"en-GB", new List<string> {
                "dd/MM/yyyy", // 24/10/2019
                "dd/MM/yy",   // 24/10/19
                "dd/M/yyyy",  // 24/10/2019
                "dd/M/yy"     // 24/10/19
            }},
            {"es-ES", new List<string> {
                "dd/MM/yyyy", // 18/07/2019
                "dd/MM/yy",   // 18/07/19
                "dd/M/yyyy",  // 18/7/2019
                "dd/M/yy"     // 18/7/19
            }},
            {"ca-ES", new List<string> {
                "dd/MM/yyyy", // 18/07/2019
                "dd/MM/yy",   // 18/07/19
                "dd/M/yyyy",  // 18/7/2019
                "dd/M/yy"     // 18/7/19
            }},
            {"el-GR", new List<string> {
                "dd/MM/yyyy", // 14/02/2020
                "dd/MM/yy",   // 14/02/20
                "dd/M/yyyy",  // 14/2/2020
                "dd/M/yy"     // 14/2/20
            }},
            {"fr-GP", new List<string> {
                "dd/MM/yyyy", // 16/10/2019
                "dd/MM/yy",   // 16/10/19
                "dd/M/yyyy",  // 16/10/2019
                "dd/M/yy"     // 16/10/19
            }},
            {"pl-PL", new List<string> {
                "dd/MM/yyyy", // 12/07/2019
                "dd/MM/yy",   // 12/07/19
                "dd/M/yyyy",  // 12/7/2019
                "dd/M/yy"     // 12/7/19
            }},
            {"tr-TR", new List<string> {
                "dd/MM/yyyy", // 14.10.2019
                "dd/MM/yy",   // 14.10.19
                "dd/M/yyyy",  // 14.10.2019
                "dd/M/yy"     // 14.10.19
            }},
            {"sv-SE", new List<string> {
                "yyyy/MM/dd", // 2019-06-17
                "yyyy/M/dd",  // 2019-06-17
                "yy/MM/dd",   // 19-06-17
                "yy/M/dd"     // 19-06-17
            }},
            {"ko-KR", new List<string> {
                "yyyy/MM/dd", // 2020. 5. 28.
                "yyyy/M/dd",  // 2020. 5. 28.
                "yy/MM/dd",   // 20. 5. 28.
                "yy/M/dd"     // 20. 5. 28.
            }},
            {"fr-MQ", new List<string> {
                "dd/MM/yyyy", // 29/10/2019
                "dd/MM/yy",   // 29/10/19
                "dd/M/yyyy",  // 29/10/2019
                "dd/M/yy"     // 29/10/19
            }},
            {"cs-CZ", new List<string> {
                "dd/MM/yyyy", // 12.07.2019
                "dd/MM/yy",   // 12.07.19
                "dd/M/yyyy",  // 12.7.2019
                "dd/M/yy"     // 12.7.19
            }},
            {"nl-NL", new List<string> {
                "dd/MM/yyyy", // 12-07-2019
                "dd/MM/yy",   // 12-07-19
                "dd/M/yyyy",  // 12-7-2019
                "dd/M/yy"     // 12-7-19
            }},
            {"pt-BR", new List<string> {
                "dd/MM/yyyy", // 12/07/2019
                "dd/MM/yy",   // 12/07/19
                "dd/M/yyyy",  // 12/7/2019
                "dd/M/yy"     // 12/7/19
            }},
            {"ru-RU", new List<string> {
                "dd/MM/yyyy", // 12.07.2019
                "dd/MM/yy",   // 12.07.19
                "dd/M/yyyy",  // 12.7.2019
                "dd/M/yy"     // 12.7.19
            }},
            {"fi-FI", new List<string> {
                "dd/MM/yyyy", // 26.05.2020
                "dd/MM/yy",   // 26.05.20
                "dd/M/yyyy",  // 26.5.2020
                "dd/M/yy"     // 26.5.20
            }},
            {"it-IT", new List<string> {
                "dd/MM/yyyy", // 13/01/2020
                "dd/MM/yy",   // 13/01/20
                "dd/M/yyyy",  // 13/1/2020
                "dd/M/yy"     // 13/1/20
            }},
            {"fr-GF", new List<string> {
                "dd/MM/yyyy", // 30/04/2020
                "dd/MM/yy",   // 30/04/20
                "dd/M/yyyy",  // 30/4/2020
                "dd/M/yy"     // 30/4/20
            }},
            {"zh-TW", new List<string> {
                "yyyy/MM/dd", // 2019/07/12
                "yyyy/M/dd",  // 2019/7/12
                "yy/MM/dd",   // 19/07/12
                "yy/M/dd"     // 19/7/12
            }},
            {"ja-JP", new List<string> {
                "yyyy/MM/dd", // 2019/07/12
                "yyyy/M/dd",  // 2019/7/12
                "yy/MM/dd",   // 19/07/12
                "yy/M/dd"     // 19/7/12
            }},
            {"id-ID", new List<string> {
                "dd/MM/yyyy", // 12/07/2019
                "dd/MM/yy",   // 12/07/19
                "dd/M/yyyy",  // 12/7/2019
                "dd/M/yy"     // 12/7/19
            }},
            {"nl-BE", new List<string> {
                "yyyy/MM/dd", // 2019/07/12
                "yyyy/M/dd",  // 2019/7/12
                "yy/MM/dd",   // 19/07/12
                "yy/M/dd"     // 19/7/12
            }},
            {"de-DE", new List<string> {
                "dd/MM/yyyy", // 24.10.2019
                "dd/MM/yy",   // 24.10.19
                "dd/M/yyyy",  // 24.10.2019
                "dd/M/yy"     // 24.10.19
            }},
            {"uk-UA", new List<string> {
                "dd/MM/yyyy", // 12.07.2019
                "dd/MM/yy",   // 12.07.19
                "dd/M/yyyy",  // 12.7.2019
                "dd/M/yy"     // 12.7.19
            }},
            {"sl-SI", new List<string> {
                "dd/MM/yyyy", // 12/07/2019 // MM VS M is indiscriminate in parsing, leave MM
                "dd/MM/yy",   // 12/07/19   // MM VS M is indiscriminate in parsing, leave MM
                "dd/M/yyyy",  // 12/7/2019  // MM VS M is indiscriminate in parsing, leave M
                "dd/M/yy",    // 12/7/19    // MM VS M is indiscriminate in parsing, leave M
                "d/MM/yyyy",  // 12/07/2019 // MM VS M is indiscriminate in parsing, leave M
                "d/MM/yy",    // 12/07/19   // MM VS M is indiscriminate in parsing, leave M
                "d/M/yyyy",   // 12/7/2019  // leave for readability
                "d/M/yy",     // 12/7/19    // leave for readability
                "dd/MM/yyyy", // 12/07/2019 // MM VS M is indiscriminate in parsing, leave MM
                "dd/MM/yy",   // 12/07/19   // MM VS M is indiscriminate in parsing, leave MM
                "dd/M/yyyy",  // 12/7/2019  // MM VS M is indiscriminate in parsing, leave M
                "dd/M/yy",    // 12/7/19    // leave for readability
                "d/MM/yyyy",  // 12/07/2019 // MM VS M is indiscriminate in parsing, leave M
                "d/MM/yy",    // 12/07/19   // MM VS M is indiscriminate in parsing, leave M
                "d/M/yyyy",   // 12/7/2019  // leave for readability
                "d/M/yy"      // 12/7/19    // leave for readability
            }},
            {"en-US", new List<string> {
                "MM/dd/yyyy", // 10/24/2019
                "MM/dd/yy",   // 10/24/19
                "MM/d/yyyy",  // 10/25/2017 // MM VS M is indiscriminate in parsing, leaving MM
                "MM/d/yy",    // 10/25/17   // MM VS M is indiscriminate in parsing, leave MM
                "M/dd/yyyy",  // 10/24/2019 // MM VS M is indiscriminate in parsing, leave dd
                "M/dd/yy",    // 10/24/19   // MM VS M is indiscriminate in parsing, leave dd
                "M/d/yyyy",   // 10/25/2017 // MM VS M is indiscriminate in parsing, leave d for readability
                "M/d/yy",     // 10/25/17   // MM VS M is indiscriminate in parsing, leave d for readability
                "dd/MM/yyyy", // 24-10-2019 // (Could also be 10/24/2019) There is no 31st month, so parse as dd/MM/yyyy.
                "dd/MM/yy",   // 24-10-19   // (Could also be 10/24/19) There is no 31st month, so parse as dd/MM/yy.
                "dd/M/yyyy",  // 24-10-2019 // MM VS M is indiscriminate in parsing, leave dd/M/yyyy for readability.
                "dd/M/yy"     // 24-10-19   // MM VS M is indiscriminate in parsing, leave dd/M/yy for readability.
            }},
            {"nn-NO", new List<string> {
                "dd/MM/yyyy", // 10/07/2019
                "dd/MM/yy",   // 10/07/19
                "dd/M/yyyy",  // 10/7/2019
                "dd/M/yy"     // 10/7/19
            }},
            {"pt-PT", new List<string> {
                "dd/MM/yyyy", // 05/09/2019
                "dd/MM/yy",   // 05/09/19
                "dd/M/yyyy",  // 05/9/2019
                "dd/M/yy"     // 05/9/19
            }},
            {"ro-RO", new List<string> {
                "dd/MM/yyyy", // 12.07.2019
                "dd/MM/yy",   // 12.07.19
                "dd/M/yyyy",  // 12.7.2019
                "dd/M/yy"     // 12.7.19
            }},
            {"fr-LU", new List<string> {
                "dd/MM/yyyy", // 18/07/2019
                "dd/MM/yy",   // 18/07/19
                "dd/M/yyyy",  // 18/7/2019
                "dd/M/yy"     // 18/7/19
            }},
            {"da-DK", new List<string> {
                "dd/MM/yyyy", // 03-07-2019
                "dd/MM/yy",   // 03-07-19
                "dd/M/yyyy",  // 3-7-2019
                "dd/M/yy"     // 3-7-19
            }},
            {"fr-CA", new List<string> {
                "yyyy/MM/dd", // 2019-10-24
                "yyyy/M/dd",  // 2019-10-24
                "yy/MM/dd",   // 19-10-24
                "yy/M/dd",    // 19-10-24
                "MM/dd/yyyy", // 2019-10-24
                "MM/dd/yy",   // 19-10-24
                "M/dd/yyyy",  // 2019-10-24
                "M/dd/yy"     // 19-10-24
            }},
            {"hu-HU", new List<string> {
                "yyyy/MM/dd", // 2019.07.12.
                "yyyy/M/dd",  // 2019.07.12.
                "yy/MM/dd",   // 19.07.12.
                "yy/M/dd"     // 19.07.12.
            }}
        };
    }
}
