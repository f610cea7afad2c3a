/*
 * Holds an optional selector and an optional operand, both settable strings.
 */
namespace Belrenix.Api.Models
{
    public class ArgumentMessageDetail
    {
        public string? Selector { get; set; }
        public string? Operand { get; set; }
    }
}
