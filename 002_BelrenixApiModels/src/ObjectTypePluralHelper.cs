/*
 * Maps each record type to its plural name and back, using one fixed table of pairs from which two
 * lookup dictionaries are built when the class is first used. Depluralize and Pluralize are
 * extension methods, so ObjectType.Policy.Pluralize() gives ObjectTypePlural.Policies and
 * ObjectTypePlural.People.Depluralize() gives ObjectType.Person. Both directions read from the
 * same pairs, so they stay exact inverses as long as each member appears in only one pair.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belrenix.Api.Models
{
    public static class ObjectTypePluralHelper
    {
        /// <summary>
        /// This list is the single source of the mapping: to add a record type, add one pair here
        /// and both dictionaries pick it up. Irregular plurals such as Person to People and
        /// PermissionBoundary to PermissionBoundaries are spelled out, not derived, so no suffix
        /// rule applies. Static initializers run in textual order, so this list must stay above the
        /// two dictionaries, or they would read it while it is still null.
        /// </summary>
        private static readonly List<KeyValuePair<ObjectType, ObjectTypePlural>> _pairs = new List<KeyValuePair<ObjectType, ObjectTypePlural>>{
            new(ObjectType.Approval, ObjectTypePlural.Approvals),
            new(ObjectType.Assessment, ObjectTypePlural.Assessments),
            new(ObjectType.Asset, ObjectTypePlural.Assets),
            new(ObjectType.AssetRegister, ObjectTypePlural.AssetRegisters),
            new(ObjectType.Audit, ObjectTypePlural.Audits),
            new(ObjectType.Connection, ObjectTypePlural.Connections),
            new(ObjectType.Control, ObjectTypePlural.Controls),
            new(ObjectType.ControlScope, ObjectTypePlural.ControlScopes),
            new(ObjectType.Domain, ObjectTypePlural.Domains),
            new(ObjectType.Evaluation, ObjectTypePlural.Evaluations),
            new(ObjectType.ExportFile, ObjectTypePlural.ExportFiles),
            new(ObjectType.ExternalConnection, ObjectTypePlural.ExternalConnections),
            new(ObjectType.ExternalContact, ObjectTypePlural.ExternalContacts),
            new(ObjectType.ExternalUserLink, ObjectTypePlural.ExternalUserLinks),
            new(ObjectType.FlexRegister, ObjectTypePlural.FlexRegisters),
            new(ObjectType.FreshnessHistory, ObjectTypePlural.FreshnessHistories),
            new(ObjectType.Group, ObjectTypePlural.Groups),
            new(ObjectType.Integration, ObjectTypePlural.Integrations),
            new(ObjectType.Issue, ObjectTypePlural.Issues),
            new(ObjectType.Label, ObjectTypePlural.Labels),
            new(ObjectType.MitigationFactor, ObjectTypePlural.MitigationFactors),
            new(ObjectType.ObjectLink, ObjectTypePlural.ObjectLinks),
            new(ObjectType.Organization, ObjectTypePlural.Organizations),
            new(ObjectType.OrganizationUser, ObjectTypePlural.OrganizationUsers),
            new(ObjectType.PermissionBoundary, ObjectTypePlural.PermissionBoundaries),
            new(ObjectType.PeopleRegister, ObjectTypePlural.PeopleRegisters),
            new(ObjectType.Person, ObjectTypePlural.People),
            new(ObjectType.Policy, ObjectTypePlural.Policies),
            new(ObjectType.PolicyRevision, ObjectTypePlural.PolicyRevisions),
            new(ObjectType.Program, ObjectTypePlural.Programs),
            new(ObjectType.Proof, ObjectTypePlural.Proofs),
            new(ObjectType.Question, ObjectTypePlural.Questions),
            new(ObjectType.Questionnaire, ObjectTypePlural.Questionnaires),
            new(ObjectType.QuestionnaireInvitation, ObjectTypePlural.QuestionnaireInvitations),
            new(ObjectType.QuestionResponse, ObjectTypePlural.QuestionResponses),
            new(ObjectType.Register, ObjectTypePlural.Registers),
            new(ObjectType.Request, ObjectTypePlural.Requests),
            new(ObjectType.Requirement, ObjectTypePlural.Requirements),
            new(ObjectType.Risk, ObjectTypePlural.Risks),
            new(ObjectType.RiskRegister, ObjectTypePlural.RiskRegisters),
            new(ObjectType.Scope, ObjectTypePlural.Scopes),
            new(ObjectType.Section, ObjectTypePlural.Sections),
            new(ObjectType.Task, ObjectTypePlural.Tasks),
            new(ObjectType.TaskTemplate, ObjectTypePlural.TaskTemplates),
            new(ObjectType.Template, ObjectTypePlural.Templates),
            new(ObjectType.TestProcedure, ObjectTypePlural.TestProcedures),
            new(ObjectType.TestProcedureResult, ObjectTypePlural.TestProcedureResults),
            new(ObjectType.User, ObjectTypePlural.Users),
            new(ObjectType.UserAccessCampaign, ObjectTypePlural.UserAccessCampaigns),
            new(ObjectType.UserAccessCampaignSource, ObjectTypePlural.UserAccessCampaignSources),
            new(ObjectType.UserAccessEmployee, ObjectTypePlural.UserAccessEmployees),
            new(ObjectType.UserAccessRecord, ObjectTypePlural.UserAccessRecords),
            new(ObjectType.Vendor, ObjectTypePlural.Vendors),
            new(ObjectType.VendorRegister, ObjectTypePlural.VendorRegisters)
        };
        /// <summary>
        /// ToDictionary throws on a repeated key. A plural listed twice, or a type listed twice for
        /// the next line, therefore makes the type initializer fail, and every later use of this
        /// class then throws a TypeInitializationException.
        /// </summary>
        private static readonly Dictionary<ObjectTypePlural, ObjectType> pluralToObjectTypeDictionary = _pairs.ToDictionary(pair => pair.Value, pair => pair.Key);
        private static readonly Dictionary<ObjectType, ObjectTypePlural> objectTypeToPluralDictionary = _pairs.ToDictionary(pair => pair.Key, pair => pair.Value);

        /// <summary>
        /// Uses the dictionary indexer, so a plural missing from the pairs throws
        /// KeyNotFoundException instead of returning a default.
        /// </summary>
        public static ObjectType Depluralize(this ObjectTypePlural plural)
        {
            return pluralToObjectTypeDictionary[plural];
        }

        /// <summary>
        /// Does the same lookup in the other direction; an ObjectType with no pair, including a
        /// value cast from an undefined number, throws KeyNotFoundException.
        /// </summary>
        public static ObjectTypePlural Pluralize(this ObjectType objectType)
        {
            return objectTypeToPluralDictionary[objectType];
        }
    }
}
