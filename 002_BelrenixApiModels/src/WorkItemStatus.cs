/*
 * Work status of an issue as its patch and post bodies carry it; no file names a member, so none
 * is declared.
 */
namespace Belrenix.Api.Models
{
  public enum WorkItemStatus
  {
  };
}
