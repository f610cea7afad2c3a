/*
 * Control record with ownership, status, scope and freshness fields, plus helpers that compare
 * trigger-relevant fields and build a display label. ControlScopeFilter selects controls by scope
 * assignment id.
 */
using System.Linq;
using System.Collections.Generic;
using NodaTime;
using Belrenix.Common.Properties;
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models
{
    public class Control : CustomizableOrgEntityBase, IFreshnessData
    {
        public string Name { get; init; } = "";
        public string ControlIdentifier { get; init; } = "";
        public string ControlType { get; init; } = "";
        public string Owner { get; init; } = "";
        public string GroupId { get; init; } = "";
        public string? ParentControlId { get; init; }
        public HashSet<string> Owners { get; init; } = new();
        public string DomainName { get; init; } = "";
        public string Description { get; init; } = "";
        public List<Requirement> MapsToRequirement { get; init; } = new();
        public string Notes { get; init; } = "";
        public string Implementation { get; init; } = "";
        public string TestingStatus { get; init; } = "";
        public string Health { get; init; } = "";
        public string Freshness { get; init; } = "";
        public string? ScopeId { get; init; }
        public string? ScopeName { get; init; }
        public string? FreshnessPolicy { get; init; }
        public Period? FreshForDuration { get; init; }
        public Instant? FreshAsOfDate { get; init; }
        public string? FreshAsOfNote { get; init; }
        public Instant? Expiration { get; init; }

        /// <summary>
        /// Compares Implementation, TestingStatus, Owner and Health with ordinal, case-sensitive
        /// equality, then requires both to hold the same set of owners, so an owner added or
        /// removed on either side makes the two states differ.
        /// </summary>
        public bool TriggerStateIsEqual(Control other)
        {
            if(!this.Implementation.Equals(other.Implementation))
            {
                return false;
            }
            if(!this.TestingStatus.Equals(other.TestingStatus))
            {
                return false;
            }
            if(!this.Owner.Equals(other.Owner))
            {
                return false;
            }
            if(!this.Health.Equals(other.Health))
            {
                return false;
            }
            if(!this.Owners.SetEquals(other.Owners))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only the exact lowercase "parent" control type counts.
        /// </summary>
        public bool IsParentControl()
        {
            return ControlType == "parent";
        }

        /// <summary>
        /// Not serialized. With identifier "AC-1" and name "Access" this gives "AC-1 Access", and
        /// an empty or null name gives just "AC-1".
        /// </summary>
        [JsonIgnore]
        public string IdName => (!string.IsNullOrEmpty(Name)) ? ControlIdentifier + " " + Name : ControlIdentifier;
    }

    /// <summary>
    /// Holds scope assignment ids and starts as an empty set.
    /// </summary>
    public class ControlScopeFilter
    {
        public ISet<string> ScopeAssignmentIds { get; init; } = new HashSet<string>();
    }
}
