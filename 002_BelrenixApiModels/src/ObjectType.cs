/*
 * Object kinds across the service: 54 members, each serialized as its camelCase name, from
 * Approval at ordinal 0 to Register at 53. The names follow the alphabet only loosely, so any
 * stored or compared ordinal depends on exact declaration position; appending a member keeps
 * existing numbers stable.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum ObjectType
  {
    [EnumMember(Value = "approval")]
    Approval,
    [EnumMember(Value = "asset")]
    Asset,
    /// <summary>
    /// Several kinds have a register counterpart: AssetRegister (2), PeopleRegister (25),
    /// RiskRegister (38) and VendorRegister (52), along with FlexRegister (14) and the plain
    /// Register.
    /// </summary>
    [EnumMember(Value = "assetRegister")]
    AssetRegister,
    /// <summary>
    /// Audit (3) is declared before Assessment (4), against the alphabetical order of their wire
    /// texts.
    /// </summary>
    [EnumMember(Value = "audit")]
    Audit,
    [EnumMember(Value = "assessment")]
    Assessment,
    [EnumMember(Value = "connection")]
    Connection,
    [EnumMember(Value = "control")]
    Control,
    [EnumMember(Value = "controlScope")]
    ControlScope,
    [EnumMember(Value = "domain")]
    Domain,
    [EnumMember(Value = "evaluation")]
    Evaluation,
    [EnumMember(Value = "exportFile")]
    ExportFile,
    [EnumMember(Value = "externalConnection")]
    ExternalConnection,
    [EnumMember(Value = "externalContact")]
    ExternalContact,
    [EnumMember(Value = "externalUserLink")]
    ExternalUserLink,
    [EnumMember(Value = "flexRegister")]
    FlexRegister,
    [EnumMember(Value = "freshnessHistory")]
    FreshnessHistory,
    [EnumMember(Value = "group")]
    Group,
    [EnumMember(Value = "integration")]
    Integration,
    [EnumMember(Value = "issue")]
    Issue,
    [EnumMember(Value = "label")]
    Label,
    [EnumMember(Value = "mitigationFactor")]
    MitigationFactor,
    [EnumMember(Value = "objectLink")]
    ObjectLink,
    [EnumMember(Value = "organization")]
    Organization,
    [EnumMember(Value = "organizationUser")]
    OrganizationUser,
    [EnumMember(Value = "permissionBoundary")]
    PermissionBoundary,
    [EnumMember(Value = "peopleRegister")]
    PeopleRegister,
    [EnumMember(Value = "person")]
    Person,
    [EnumMember(Value = "policy")]
    Policy,
    [EnumMember(Value = "policyRevision")]
    PolicyRevision,
    [EnumMember(Value = "program")]
    Program,
    [EnumMember(Value = "proof")]
    Proof,
    [EnumMember(Value = "question")]
    Question,
    [EnumMember(Value = "questionResponse")]
    QuestionResponse,
    [EnumMember(Value = "questionnaire")]
    Questionnaire,
    [EnumMember(Value = "questionnaireInvitation")]
    QuestionnaireInvitation,
    [EnumMember(Value = "request")]
    Request,
    [EnumMember(Value = "requirement")]
    Requirement,
    [EnumMember(Value = "risk")]
    Risk,
    [EnumMember(Value = "riskRegister")]
    RiskRegister,
    [EnumMember(Value = "scope")]
    Scope,
    [EnumMember(Value = "section")]
    Section,
    /// <summary>
    /// Task (41) is an enum member, so it is always written ObjectType.Task and never clashes with
    /// System.Threading.Tasks.Task.
    /// </summary>
    [EnumMember(Value = "task")]
    Task,
    [EnumMember(Value = "taskTemplate")]
    TaskTemplate,
    [EnumMember(Value = "template")]
    Template,
    [EnumMember(Value = "testProcedure")]
    TestProcedure,
    [EnumMember(Value = "testProcedureResult")]
    TestProcedureResult,
    [EnumMember(Value = "user")]
    User,
    /// <summary>
    /// Four UserAccess kinds form a consecutive block: campaign (47), campaign source (48),
    /// employee (49) and record (50).
    /// </summary>
    [EnumMember(Value = "userAccessCampaign")]
    UserAccessCampaign,
    [EnumMember(Value = "userAccessCampaignSource")]
    UserAccessCampaignSource,
    [EnumMember(Value = "userAccessEmployee")]
    UserAccessEmployee,
    [EnumMember(Value = "userAccessRecord")]
    UserAccessRecord,
    [EnumMember(Value = "vendor")]
    Vendor,
    [EnumMember(Value = "vendorRegister")]
    VendorRegister,
    /// <summary>
    /// Register sits last at ordinal 53, after VendorRegister, rather than alphabetically before
    /// Request; moving it there would shift Request through VendorRegister up by one.
    /// </summary>
    [EnumMember(Value = "register")]
    Register,
  };
}
