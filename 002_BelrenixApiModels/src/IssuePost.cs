/*
 * Carries the fields for creating an issue and handles Source specially when properties are set by
 * name. A string or PropertyBag value for Source becomes an ObjectRef built from its objectId and
 * objectType keys. Every other property name goes to the base class setter.
 */
using NodaTime;
using System.Diagnostics.CodeAnalysis;
using System.Web;
using Belrenix.Common.Properties;
using System.Collections.Immutable;

namespace Belrenix.Api.Models
{
    public class IssuePost : CustomizableEntityBasePatch
    {
        public string? Summary { get; init; }
        public ObjectRef? Source { get; set; }
        public string? Description { get; init; }
        public WorkItemStatus? WorkItemStatus { get; init; }
        public string? AssigneeId { get; init; }
        public string? GroupId { get; init; }
        public string? ActionPlan { get; init; }
        public Priority? Priority { get; init; }
        public Priority? Impact { get; init; }
        public string? BusinessOwner { get; init; }
        public Instant? DueDate { get; init; }
        public Instant? DiscoveredOn { get; init; }
        public Instant? ClosedOn { get; init; }
        public Priority? EffortLevel { get; init; }
        public string? ExecutiveSponsor { get; init; }
        public List<ObjectRef>? LinkedObjects { get; init; }
        public bool? IsPrivate { get; init; }

        /// <summary>
        /// The name match ignores case, so "source" also lands here. A string value is first
        /// wrapped in a PropertyBag. A value of any other type is logged as an error and leaves
        /// Source unchanged. In every Source case the method returns without calling the base
        /// setter.
        /// </summary>
        public override void SetPropertyByName(string propertyName, object? value)
        {
            if (String.Equals(propertyName, "Source", StringComparison.OrdinalIgnoreCase))
            {
                if (value is string str)
                {
                    var bag = new PropertyBag(str);
                    SetSourceFromPropertyBag(bag);
                    return;
                }
                else if (value is PropertyBag pb)
                {
                    SetSourceFromPropertyBag(pb);
                    return;
                }
                else
                {
                    Serilog.Log.Error("unexpected value in set Source property: {propertyName} = {value}", propertyName, value);
                    return;
                }
            }

            base.SetPropertyByName(propertyName, value);
        }

        private void SetSourceFromPropertyBag(PropertyBag propertyBag)
        {
            var desiredKeys = new List<string>() { "objectId", "objectType" };

            // Leaves Source as it was whenever TryGetStringValues reports failure.
            if (!propertyBag.TryGetStringValues(desiredKeys, out var parsedValues))
            {
                // This means none of the keys are present in values, which doesn't make any sense
                return;
            }

            var objectId = parsedValues["objectId"];
            var objectTypeStr = parsedValues["objectType"];
            // Parsing ignores case. A string that names no ObjectType member is logged at debug
            // level and leaves Source unchanged.
            if (!Enum.TryParse<ObjectType>(objectTypeStr, true, out var objectType))
            {
                Serilog.Log.Debug("failed to parse object type: {objectTypeString}", objectTypeStr);
                // If it can't parse the value, there's nothing we can do with it
                return;
            }
            // Source is replaced only after both keys were read and the type parsed.
            Source = new ObjectRef() { ObjectId = objectId, ObjectType = objectType };
        }
    }
}
