/*
 * Marks an object that is logged by its ToString() text.
 */
namespace Belrenix.Common.Logging;

public interface ILogAsString
{
}
