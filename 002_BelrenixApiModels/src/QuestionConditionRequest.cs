/*
 * One condition in a questionnaire create or patch request, naming the gating question by section
 * and identifier.
 */
#nullable enable


namespace Belrenix.Api.Models
{
    // This is a request object used during questionnaire create and patch to define condition questions.
    // It differs from QuestionCondition in that it uses a question identifier rather than an entityID.
    public class QuestionConditionRequest
    {
        public string SectionName { get; init; } = "";
        // Required. Identifier of Gating question within the questionnaire.
        public string Identifier { get; init; } = "";
        // Required. The answer to the question that will cause the condition to fire and the conditional question to be shown.
        public string Trigger { get; init; } = "";
    }
}
