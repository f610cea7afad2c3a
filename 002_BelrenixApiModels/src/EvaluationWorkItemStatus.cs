/*
 * Work status of an evaluation as its request bodies carry it; no file names a member, so none is
 * declared.
 */
namespace Belrenix.Api.Models
{
  public enum EvaluationWorkItemStatus
  {
  };
}
