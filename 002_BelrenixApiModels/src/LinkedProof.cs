/*
 * Describes a proof linked to an object, adding the link's id, creation time, creator and status
 * to the proof's base fields.
 */
using NodaTime;

namespace Belrenix.Api.Models;

public class LinkedProof : ProofEntityBase
{
    public string ObjectId { get; init; } = "";
    public string ProofLinkId { get; init; } = "";
    public ObjectType ObjectType { get; init; }
    public Instant ProofLinkCreatedOn { get; init; }
    public string ProofLinkCreatedBy { get; init; } = "";
    public ObjectStatus ProofLinkStatus { get; init; }
}
