/*
 * A stored AI prompt with its type, text, model name and creation instant; Id, Prompt and Model
 * are required.
 */
using NodaTime;

namespace Belrenix.Api.Models;

public class AIPrompt
{
    public required string Id { get; init; }
    public AIPromptType Type { get; init; }
    public required string Prompt { get; init; }
    public required string Model { get; init; }
    public Instant CreatedOn { get; init; }
}
