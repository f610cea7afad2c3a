/*
 * Turns text into NodaTime values and returns null instead of throwing when nothing fits.
 * InstantFromString tries instant and offset-date-time patterns in a fixed order, and only then
 * falls back to a numeric Unix timestamp. PeriodFromString accepts only NodaTime's round-trip
 * period format and normalizes the result.
 */
using System;
using NodaTime;
using NodaTime.Text;

namespace Belrenix.Common.Properties
{
    /// <summary>
    /// The Converters class defines helper methods used for converting strings to instant,
    /// period, and duration objects using NodaTime and default datetimes when a conversion fails.
    /// </summary>
    public class Converters
    {
        public static Instant? InstantFromString(string? stringValue)
        {
            if (string.IsNullOrEmpty(stringValue))
            {
                return null;
            }
            // Each pattern is attempted in turn and the first success wins. Offset forms are
            // converted to the instant they denote.
            if (InstantPattern.ExtendedIso.Parse(stringValue) is { Success: true } parseResult)
            {
                return parseResult.Value;
            }
            if (InstantPattern.General.Parse(stringValue) is { Success: true } generalParseResult)
            {
                return generalParseResult.Value;
            }
            if (OffsetDateTimePattern.ExtendedIso.Parse(stringValue) is { Success: true } isoParseResult)
            {
                return isoParseResult.Value.ToInstant();
            }
            if (OffsetDateTimePattern.GeneralIso.Parse(stringValue) is { Success: true } fallbackParseResult)
            {
                return fallbackParseResult.Value.ToInstant();
            }

            // If not pattern string, check if it's a Unix timestamp
            // A number beyond the range of Instant, such as a timestamp in milliseconds, gives null.
            if (double.TryParse(stringValue, out var unixTimestamp)
                && unixTimestamp * 1000 >= Instant.MinValue.ToUnixTimeMilliseconds()
                && unixTimestamp * 1000 <= Instant.MaxValue.ToUnixTimeMilliseconds())
            {
                // The number is taken as seconds, possibly fractional, and scaled to milliseconds,
                // so "1.5" becomes 1500 ms. Anything below a millisecond is truncated by the long
                // cast. double.TryParse follows the current culture's decimal separator.
                return Instant.FromUnixTimeMilliseconds((long)(unixTimestamp * 1000));
            }

            return null;
        }

        public static Instant InstantFromStringWithDefault(string stringValue, Instant defaultValue)
        {
            // Null, empty and unparseable text all yield defaultValue.
            return InstantFromString(stringValue) ?? defaultValue;
        }

        public static Period? PeriodFromString(string? stringValue)
        {
            if (string.IsNullOrEmpty(stringValue))
            {
                return null;
            }
            if (PeriodPattern.Roundtrip.Parse(stringValue) is { Success: true } parseResult)
            {
                // Normalize folds weeks into days and carries time units up into days, so
                // "P1DT36H" comes back as "P2DT12H". Years and months stay as given.
                return parseResult.Value.Normalize();
            }

            return null;
        }
    }
}
