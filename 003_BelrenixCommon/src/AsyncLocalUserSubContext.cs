/*
 * Temporarily replaces the ambient user id. The constructor captures the current id, With sets the
 * new one, and Dispose restores the captured id, so a using block limits the change to its scope.
 */
namespace Belrenix.Common;

public class AsyncLocalUserSubContext : IDisposable
{
    private readonly string _outerContextUserId;

    private bool _disposed;

    public AsyncLocalUserSubContext()
    {
        _outerContextUserId = AsyncLocalUserContext.UserId;
    }

    public AsyncLocalUserSubContext With(string userId)
    {
        AsyncLocalUserContext.UserId = userId;

        return this;
    }

    public void Dispose()
    {
        Dispose(true);

        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // A second Dispose call does nothing.
        if (_disposed) return;

        if (disposing)
        {
            AsyncLocalUserContext.UserId = _outerContextUserId;
        }

        _disposed = true;
    }
}
