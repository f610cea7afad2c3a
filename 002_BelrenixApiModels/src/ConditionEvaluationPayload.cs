/*
 * Identifies the organization, the user and the objects whose conditions are evaluated; all fields
 * are settable.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class ConditionEvaluationPayload
    {
        public string OrgId { get; set; } = "";
        public string UserId { get; set; } = "";
        public List<string> ObjectIds { get; set; } = new();

        public ConditionEvaluationPayload() { }

        /// <summary>
        /// Stores the given list itself, so later changes to that list show here.
        /// </summary>
        public ConditionEvaluationPayload (string orgId, string userId, List<string> objectIds)
        {
            this.OrgId = orgId;
            this.UserId = userId;
            this.ObjectIds = objectIds;
        }
    }
}
