/*
 * Policy versions that may point at a stored proof document, and a combined view that pairs a
 * version with that document.
 */
using NodaTime;

#nullable enable

namespace Belrenix.Api.Models
{
    public class PolicyVersion : OrgEntityBase
    {
        public string PolicyId { get; init; } = "";
        public string Name { get; init; } = "";

        public string? DocumentId { get; init; } // Optional reference to Proof for document storage
    }

    public class PolicyVersionAndDocument : PolicyVersion
    {
        public Proof? Document { get; init; }

        /// <summary>
        /// Copies the listed members from the given version one by one. Members not assigned here
        /// keep their initial values, so a member added to PolicyVersion or its bases must also be
        /// copied here.
        /// </summary>
        public PolicyVersionAndDocument(
            PolicyVersion policyVersion,
            Proof? policyDocument = null
        )
        {
            Id = policyVersion.Id;
            OrgId = policyVersion.OrgId;
            Permissions = policyVersion.Permissions;
            CreatedBy = policyVersion.CreatedBy;
            UpdatedBy = policyVersion.UpdatedBy;
            Name = policyVersion.Name;
            PolicyId = policyVersion.PolicyId;
            DocumentId = policyVersion.DocumentId;
            CreatedOn = policyVersion.CreatedOn;
            UpdatedOn = policyVersion.UpdatedOn;
            Status = policyVersion.Status;
            Document = policyDocument;
        }
    }
}
