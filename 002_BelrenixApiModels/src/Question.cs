/*
 * Questionnaire questions and the conditions that show one question based on the answer to
 * another. A condition names its gating and conditional questions by entity ID and gives the
 * triggering answer as text.
 */
using System;
using System.Collections.Generic;

#nullable enable

namespace Belrenix.Api.Models
{
    public class Question : OrgEntityBase
    {
        public string SectionName { get; init; } = "";
        public string Type { get; init; } = ""; // See QuestionType enum.
        public string Identifier { get; init; } = "";
        public string Content { get; init; } = "";
        /// <summary>
        /// Options is a set, so duplicate options collapse and their order is not kept; Scores is a
        /// separate list.
        /// </summary>
        public HashSet<string> Options { get; init; } = new HashSet<string>();
        public List<double?> Scores { get; init; } = new List<double?>();
        public bool IsRequired { get; init; }
        public int Weight { get; init; }
        public List<QuestionCondition> Conditions { get; init; } = new List<QuestionCondition>();
    }

    public class QuestionCondition : OrgEntityBase
    {
        public string GatingQuestionId { get; init; } = "";
        public string ConditionalQuestionId { get; init; } = "";
        public string Trigger { get; init; } = "";
    }
}
