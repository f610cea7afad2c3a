/*
 * Settings for one automatic proof source: selection criteria, schedule, versioning, proof format,
 * schema and the state of the latest sync. It overrides the Class value from IntegrationSettings
 * with its own name. It can be built empty for deserialization or filled through the long
 * constructor. IsCriteriaValid checks that every criterion marked as a criterion value has a saved
 * companion entry.
 */
using System.ComponentModel.DataAnnotations;
using NodaTime;

namespace Belrenix.Api.Models
{
  public class HypersyncIntegrationSettings : IntegrationSettings
  {
    public override string Class { get; init; } = "HypersyncIntegrationSettings";

    public string? VendorUserId { get; set; }

    public string Name { get; set; } = "";

    public string Description { get; set; } = "";

    /// <summary>
    /// Free-form criteria; IsCriteriaValid pairs each key that holds a criterion value with the
    /// same key plus "SavedCriterion".
    /// </summary>
    public Dictionary<string, object> Criteria { get; set; } = new Dictionary<string, object>();

    // True if hypersync is set up for automatic proof collection
    public bool IsAutomatic { get; set; }

    // True if proof versioning is turned ON
    public bool UseVersioning { get; set; }

    // How often automatic proofs are collected
    public HypersyncPeriod Period { get; set; } = HypersyncPeriod.Monthly;

    // Hypersync proof format. Also the MIME type of the proof when retrieved. Should be a valid MIME type, but we don't currently enforce that.
    public string? ProofFormat { get; set; }

    public bool IsSyncing { get; set; }

    public Instant? SyncAttemptedOn { get; set; }

    public Instant? SyncSucceededOn { get; set; }

    public HypersyncResult? SyncResult { get; set; }

    public string? FailureMessage { get; set; }

    public HypersyncSchema? Schema { get; set; }

    public HypersyncIntegrationSettings()
    {
    }

    public HypersyncIntegrationSettings(
      string vendorUserId,
      string name,
      string description,
      Dictionary<string, object> criteria,
      bool isAutomatic,
      HypersyncPeriod period,
      bool useVersioning,
      string? proofFormat,
      bool isSyncing,
      Instant? syncAttemptedOn,
      Instant? syncSucceededOn,
      HypersyncResult? syncResult,
      string? failureMessage,
      HypersyncSchema? schema)
    {
      VendorUserId = vendorUserId;
      Name = name;
      Description = description;
      Criteria = criteria;
      IsAutomatic = isAutomatic;
      Period = period;
      UseVersioning = useVersioning;
      ProofFormat = proofFormat;
      IsSyncing = isSyncing;
      SyncAttemptedOn = syncAttemptedOn;
      SyncSucceededOn = syncSucceededOn;
      SyncResult = syncResult;
      FailureMessage = failureMessage;
      Schema = schema;
    }

    /// <summary>
    /// Returns true if all stored criteria with a type of CriterionValue have a corresponding
    /// SavedCriterion object - false if not.
    /// </summary>
    public bool IsCriteriaValid()
    {
      // Every entry is checked, and an empty Criteria returns true.
      foreach (KeyValuePair<string, object> entry in Criteria)
      {
        var val = entry.Value?.ToString();
        // Matches on the value's ToString text, so a value "CriterionValue|x" under key "region"
        // needs a non-null "regionSavedCriterion" entry, or the method returns false.
        if (val != null && val.StartsWith("CriterionValue|"))
        {
          var savedCriterionKey = entry.Key + "SavedCriterion";
          // GetValueOrDefault gives null for a missing key, so an absent entry and one stored as
          // null both fail.
          object? savedCriterion = Criteria.GetValueOrDefault(savedCriterionKey);
          if (savedCriterion == null)
          {
            return false;
          }
        }
      }
      return true;
    }
  }
}
