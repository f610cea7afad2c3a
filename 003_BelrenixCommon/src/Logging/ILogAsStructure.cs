/*
 * Exposes an object meant to stand for the implementer in logs.
 */
namespace Belrenix.Common.Logging;

public interface ILogAsStructure
{
    public object LogRepresentation { get; }
}
