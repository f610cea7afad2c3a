/*
 * Request bodies for changing and creating a questionnaire.
 */
#nullable enable

using System.Collections.Generic;


namespace Belrenix.Api.Models
{
    public class QuestionnairePatch
    {
        public string? Name { get; init; }
        public List<QuestionRequest>? Questions { get; init; }
        public ObjectStatus? Status { get; init; }
    }

    public class QuestionnairePost
    {
        public QuestionnaireAccessType AccessType { get; init; }
        public string? Name { get; init; }
        public List<QuestionRequest>? Questions { get; init; }
        /// <summary>
        /// AccessType and TargetObjectType are not nullable, so a body that leaves them out gets
        /// each enum's zero value.
        /// </summary>
        public ObjectType TargetObjectType { get; init; }
        public string? TargetObjectId { get; init; }
    }
}
