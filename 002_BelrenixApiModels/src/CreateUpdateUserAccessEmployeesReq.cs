/*
 * Batch of user access employees to create and to patch, with an optional source integration id;
 * all fields are settable.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CreateUpdateUserAccessEmployeesReq
    {
        public IEnumerable<UserAccessEmployeePost>? UserAccessEmployeesToCreate { get; set; }
        public IEnumerable<UserAccessEmployeePatch>? UserAccessEmployeesToUpdate { get; set; }
        public string? SourceIntegrationId { get; set; }
    }
}
