/*
 * A requirement that a control maps to; no file names a member.
 */
namespace Belrenix.Api.Models
{
    public class Requirement
    {
    }
}
