/*
 * Body for creating an AI prompt, without an id or a creation time.
 */
namespace Belrenix.Api.Models;

public class AIPromptPost
{
    public AIPromptType Type { get; init; }
    public required string Prompt { get; init; }
    public required string Model { get; init; }
}
