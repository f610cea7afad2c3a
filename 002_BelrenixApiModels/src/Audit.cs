/*
 * Audit record with no fields beyond the name and description of AuditBase.
 */
namespace Belrenix.Api.Models
{
    public class Audit : AuditBase
    {
    }
}
