/*
 * One question in a questionnaire create or patch request, with nullable fields and identifiers in
 * place of entity IDs.
 */
#nullable enable

using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    // This is defines a request that is used when creating a questionnaire.
    // It must be used instead of the question model object because during creation the question doesn't have an entity ID yet.
    // All fields are nullable so individual questions can be patched.
    public class QuestionRequest
    {
        public string? SectionName { get; init; }
        public string? Identifier { get; init; }
        public QuestionType? Type { get; init; }
        public string? Content { get; init; }
        /// <summary>
        /// The stored Question keeps Options as a set, where duplicates cannot coexist, and keeps
        /// Scores as nullable numbers, unlike these two lists.
        /// </summary>
        public List<string>? Options { get; init; }
        public bool? IsRequired { get; init; }
        public List<double>? Scores { get; init; }
        public int? Weight { get; init; }
        public List<QuestionConditionRequest>? Conditions { get; init; }
    }
}
