/*
 * Plural names of the object kinds, one per ObjectType member and declared in the same order, so
 * each plural has its kind's ordinal; each is serialized as its camelCase name.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  /// <summary>
  /// Maps each plural object kind to the camelCase text in its EnumMember attribute, so the text
  /// used on the wire is set by the attribute rather than the member name, and the number behind
  /// each member is set by its position, which means inserting, removing or moving a member shifts
  /// the numbers of every member after it.
  /// </summary>
  public enum ObjectTypePlural
  {
    [EnumMember(Value = "approvals")]
    Approvals,
    [EnumMember(Value = "assets")]
    Assets,
    [EnumMember(Value = "assetRegisters")]
    AssetRegisters,
    [EnumMember(Value = "audits")]
    Audits,
    [EnumMember(Value = "assessments")]
    Assessments,
    [EnumMember(Value = "connections")]
    Connections,
    [EnumMember(Value = "controls")]
    Controls,
    [EnumMember(Value = "controlScopes")]
    ControlScopes,
    [EnumMember(Value = "domains")]
    Domains,
    [EnumMember(Value = "evaluations")]
    Evaluations,
    [EnumMember(Value = "exportFiles")]
    ExportFiles,
    [EnumMember(Value = "externalConnections")]
    ExternalConnections,
    [EnumMember(Value = "externalContacts")]
    ExternalContacts,
    [EnumMember(Value = "externalUserLinks")]
    ExternalUserLinks,
    [EnumMember(Value = "flexRegisters")]
    FlexRegisters,
    [EnumMember(Value = "freshnessHistories")]
    FreshnessHistories,
    [EnumMember(Value = "groups")]
    Groups,
    [EnumMember(Value = "integrations")]
    Integrations,
    [EnumMember(Value = "issues")]
    Issues,
    [EnumMember(Value = "labels")]
    Labels,
    [EnumMember(Value = "mitigationFactors")]
    MitigationFactors,
    [EnumMember(Value = "objectLinks")]
    ObjectLinks,
    [EnumMember(Value = "organizations")]
    Organizations,
    [EnumMember(Value = "organizationUsers")]
    OrganizationUsers,
    [EnumMember(Value = "permissionBoundaries")]
    PermissionBoundaries,
    [EnumMember(Value = "peopleRegisters")]
    PeopleRegisters,
    [EnumMember(Value = "people")]
    People,
    [EnumMember(Value = "policies")]
    Policies,
    [EnumMember(Value = "policyRevisions")]
    PolicyRevisions,
    [EnumMember(Value = "programs")]
    Programs,
    [EnumMember(Value = "proofs")]
    Proofs,
    [EnumMember(Value = "questions")]
    Questions,
    [EnumMember(Value = "questionResponses")]
    QuestionResponses,
    [EnumMember(Value = "questionnaires")]
    Questionnaires,
    [EnumMember(Value = "questionnaireInvitations")]
    QuestionnaireInvitations,
    [EnumMember(Value = "requests")]
    Requests,
    [EnumMember(Value = "requirements")]
    Requirements,
    [EnumMember(Value = "risks")]
    Risks,
    [EnumMember(Value = "riskRegisters")]
    RiskRegisters,
    [EnumMember(Value = "scopes")]
    Scopes,
    [EnumMember(Value = "sections")]
    Sections,
    [EnumMember(Value = "tasks")]
    Tasks,
    [EnumMember(Value = "taskTemplates")]
    TaskTemplates,
    [EnumMember(Value = "templates")]
    Templates,
    [EnumMember(Value = "testProcedures")]
    TestProcedures,
    [EnumMember(Value = "testProcedureResults")]
    TestProcedureResults,
    [EnumMember(Value = "users")]
    Users,
    [EnumMember(Value = "userAccessCampaigns")]
    UserAccessCampaigns,
    [EnumMember(Value = "userAccessCampaignSources")]
    UserAccessCampaignSources,
    [EnumMember(Value = "userAccessEmployees")]
    UserAccessEmployees,
    [EnumMember(Value = "userAccessRecords")]
    UserAccessRecords,
    [EnumMember(Value = "vendors")]
    Vendors,
    [EnumMember(Value = "vendorRegisters")]
    VendorRegisters,
    [EnumMember(Value = "registers")]
    Registers
  };
}
