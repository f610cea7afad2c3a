/*
 * Formats an Instant as text and checks and converts CSV date strings; month abbreviation is off
 * by default.
 */
using NodaTime;
namespace Belrenix.Api.Models
{
  public interface IDateParser
  {
    string InstantToString(Instant instant, bool useMonthAbbreviation = false);

    bool CsvStringIsParsable(string csvStr);

    Instant CsvStringToInstant(string csvStr);
  }
}
