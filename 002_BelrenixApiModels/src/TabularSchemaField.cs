/*
 * One field of a tabular file schema such as a CSV schema; no file names a member.
 */
namespace Belrenix.Api.Models
{
    public class TabularSchemaField
    {
    }
}
