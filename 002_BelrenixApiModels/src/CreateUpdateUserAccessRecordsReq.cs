/*
 * Batch of user access records to create, with an optional source integration id.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CreateUpdateUserAccessRecordsReq
    {
        public IEnumerable<UserAccessRecordPost>? UserAccessRecordsToCreate { get; set; }
        public string? SourceIntegrationId { get; set; }
    }
}
