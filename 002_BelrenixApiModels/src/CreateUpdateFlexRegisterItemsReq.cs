/*
 * Batch request holding flex register items to create and patches for items to update.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CreateUpdateFlexRegisterItemsReq
    {
        public IEnumerable<FlexRegisterItemPost>? ItemsToCreate { get; init; }
        public IEnumerable<FlexRegisterItemPatch>? ItemsToUpdate { get; init; }
    }
}
