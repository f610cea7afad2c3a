/*
 * Carries the id of a queued job back to the caller.
 */
namespace Belrenix.Common;

public class EnqueueResponse
{
    public EnqueueResponse(string jobId) => JobId = jobId;

    public string JobId { get; init; }
}
