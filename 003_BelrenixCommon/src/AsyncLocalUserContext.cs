/*
 * Holds one user id per asynchronous flow, storing null as an empty string; With sets an id that
 * is undone on disposal.
 */
namespace Belrenix.Common;

public class AsyncLocalUserContext
{
    private static readonly AsyncLocal<string> s_userIdAsyncLocal = new();

    public static string UserId
    {
        get => s_userIdAsyncLocal.Value;
        set => s_userIdAsyncLocal.Value = value ?? "";
    }

    public static AsyncLocalUserSubContext With(string userId) => new AsyncLocalUserSubContext().With(userId);
}
