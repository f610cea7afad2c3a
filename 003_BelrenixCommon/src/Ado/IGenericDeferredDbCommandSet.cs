/*
 * Accepts provider-neutral commands through a single enqueue operation.
 */
namespace Belrenix.Common.Ado;

public interface IGenericDeferredDbCommandSet
{
    void EnqueueNonCommand(IGenericDbCommand genericCommand);
}
