/*
 * Field-name keys made of PREFIX plus a name; ASSIGNEE is "fieldName.assignee".
 */
using System.ComponentModel.DataAnnotations;

namespace Belrenix.Api.Models;

public class FieldCode
{
  /// <summary>
  /// Static initializers run in textual order, so this must stay first.
  /// </summary>
  private static readonly string PREFIX = "fieldName.";

  public static readonly string ASSIGNEE = PREFIX + "assignee";
  public static readonly string WORK_STATUS = PREFIX + "workItemStatus";
  public static readonly string DUE_DATE = PREFIX + "dueDate";
}
