/*
 * Base for organization-owned records: the owning OrgId, parsed permissions and a property map.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Belrenix.Api.Permissions;

#nullable enable

namespace Belrenix.Api.Models
{
    public class OrgEntityBase : EntityBase
    {
        public string OrgId { get; init; } = "";

        /// <summary>
        /// Rebuilt from the Permissions strings on every read, and left out of JSON output.
        /// </summary>
        [JsonIgnore]
        public PermissionList PermissionList => PermissionList.FromPermissionStrings(Permissions);

        // Maps each public property, by its camel-cased name, to its current value.
        public Dictionary<string, object?> ToDictionary()
        {
            // Reads the properties of the runtime type, so fields of derived classes and
            // PermissionList are included; two names that camel-case to the same key make
            // ToDictionary throw.
            return GetType().GetProperties().ToDictionary(
                property => JsonNamingPolicy.CamelCase.ConvertName(property.Name),
                property => property.GetValue(this));
        }
    }
}
