/*
 * Filters for pending actions and permission queries; the pending-action filter can be filled from
 * a property bag whose keys are the camel-cased property names.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Belrenix.Common.Properties;

#nullable enable

namespace Belrenix.Api.Models
{
    public class PendingActionFilter
    {
        public ObjectStatus? Status { get; set; } = null;
        public ObjectType? TriggeringObjectType { get; set; } = null;
        public string[]? TriggeringObjectIds { get; set; } = null;
        public string? ActionTag { get; set; } = null;

        /// <summary>
        /// Reads "status", "triggeringObjectType" and "actionTag" in that order, and a missing key
        /// leaves the current value; TriggeringObjectIds is never read here. Enum values match
        /// without regard to case, and Enum.TryParse also accepts numeric strings. A value that
        /// fails to parse throws ArgumentException, but fields assigned before the throw keep their
        /// new values.
        /// </summary>
        public void FillFromPropertyBag(PropertyBag filterProperties)
        {
            string? filterStatus;
            string? filterTriggeringObjectType;
            string? actionTag;

            if (filterProperties.TryGetValueAs(ToCamelCase(nameof(Status)), out filterStatus))
            {
                if (Enum.TryParse(filterStatus, ignoreCase: true, out ObjectStatus status))
                {
                    Status = status;
                }
                else
                {
                    throw new ArgumentException($"Invalid value for {nameof(Status)}: {filterStatus}", nameof(filterProperties));
                }
            }

            if (filterProperties.TryGetValueAs(ToCamelCase(nameof(TriggeringObjectType)), out filterTriggeringObjectType))
            {
                if (Enum.TryParse(filterTriggeringObjectType, ignoreCase: true, out ObjectType objectType))
                {
                    TriggeringObjectType = objectType;
                }
                else
                {
                    throw new ArgumentException($"Invalid value for {nameof(TriggeringObjectType)}: {filterTriggeringObjectType}", nameof(filterProperties));
                }
            }

            if (filterProperties.TryGetValueAs(ToCamelCase(nameof(ActionTag)), out actionTag))
            {
                ActionTag = actionTag;
            }
        }

        /// <summary>
        /// Lowers only the first character, so "ActionTag" gives "actionTag" and
        /// "TriggeringObjectType" gives "triggeringObjectType"; a null, empty or already lower-case
        /// name comes back unchanged.
        /// </summary>
        private static string ToCamelCase(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName) || char.IsLower(propertyName[0]))
            {
                return propertyName;
            }
            return $"{char.ToLowerInvariant(propertyName[0])}{propertyName.Substring(1)}";
        }
    }

    public class PermissionApiFilter
    {
        /// <summary>
        /// Both members are required, so every object initializer must set them.
        /// </summary>
        public required List<string> ObjectIds { get; init; }
        public required ObjectType ObjectType { get; init; }
    }
}
