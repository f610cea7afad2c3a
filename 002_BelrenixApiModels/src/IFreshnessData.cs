/*
 * Freshness details, with a default expiry check.
 */
using NodaTime;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models
{
  public interface IFreshnessData
  {
    public string? Freshness { get; init; }

    public string? FreshnessPolicy { get; init; }
    public Period? FreshForDuration { get; init; }
    public Instant? FreshAsOfDate { get; init; }
    /// <summary>
    /// The record counts as expired once Expiration is earlier than the current UTC time; without
    /// an Expiration it never expires. This default body is reachable only through an
    /// IFreshnessData reference.
    /// </summary>
    public bool FreshnessIsExpired()
    {
      // A null Expiration makes the lifted < false, as in ExpiredFreshnessObject.
      return this.Expiration < Instant.FromDateTimeUtc(DateTime.Now.ToUniversalTime());
    }
    public string? FreshAsOfNote { get; init; }
    public Instant? Expiration { get; init; }
  }
}
