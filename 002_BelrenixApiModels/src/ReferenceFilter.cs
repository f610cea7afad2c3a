using System;
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    /// <summary>
    /// Only one of OnlyLinkable or ObjectTypes should be used, never both. This is to maintain backwards compatability with our deprecated IsLinkToSupported returns.
    /// </summary>
    [Obsolete("Use specific methods in the Belrenix app API sdk for resource lookup instead.")]
    public class ReferenceFilter
    {
        // Passes a list of ObjectIds to the Belrenix endpoint to query for
        // Currently only gets the externalLinks
        public ICollection<string> ObjectIds { get; init; }

        // (Deprecated) Returns an ExternalLink object type
        // Specifies if an integration is supporting "Link to" on an external resource.
        // Required fields:
        //  objectId: The id of the external link/object
        //  resourceName: An HTML formatted string.
        //  resourceUri:  A base64 encoded resourceName and parent name HTML formatted string (see above)
        //  isLinkableTo: Flag specifying if a resource/objects supports "Link to"
        //  isIntegrationInstalled: Flag specifying if an integration is installed 
        public bool OnlyLinkable { get; init; }

        // (Deprecated) Returns a flat list of ObjectType objects for all user's connected Belrenix account 
        // Includes object types from resources and integrations that are installed.
        public List<ObjectType> ObjectTypes { get; init; }
    }
}
