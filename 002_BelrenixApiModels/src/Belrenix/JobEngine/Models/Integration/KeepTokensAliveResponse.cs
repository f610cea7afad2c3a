/*
 * Result of a token keep-alive call: a success flag, the integration type and a message.
 */
namespace Belrenix.JobEngine.Models.Integration;

public class KeepTokensAliveResponse
{
    public bool Success { get; init; }
    
    public string IntegrationType { get; init; } = "";
    
    public string Message { get; init; } = "";
}
