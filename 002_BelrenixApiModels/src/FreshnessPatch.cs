/*
 * Freshness is carried as plain text, not as the Freshness enum, and the date and system flag
 * accept null.
 */
using NodaTime;
namespace Belrenix.Api.Models
{
  public interface FreshnessPatch
  {
    string Freshness { get; set; }

    Instant? FreshAsOfDate { get; set; }

    bool? IsSystemTriggered { get; set; }
  }
}
