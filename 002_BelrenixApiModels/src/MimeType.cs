/*
 * Maps members to full MIME type strings as wire text: the vendor types sit under
 * application/vnd.belrenix, and one is the Office Open XML spreadsheet type. BelrenixUri is
 * ordinal 0 and so the default.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum MimeType
  {
    [EnumMember(Value = "application/vnd.belrenix.uri")]
    BelrenixUri,
    [EnumMember(Value = "application/vnd.belrenix.hypersync.data")]
    HypersyncData,
    [EnumMember(Value = "application/vnd.belrenix.questionnaire.response")]
    QuestionnaireResponse,
    [EnumMember(Value = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")]
    ExcelSpreadsheet,
    [EnumMember(Value = "application/vnd.belrenix.approval.json")]
    BelrenixApprovalJsonData
  }
}
