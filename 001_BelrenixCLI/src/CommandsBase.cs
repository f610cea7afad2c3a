/*
 * Base of the commands whose handlers run through AuthorizedActionHandler. The wrapper turns a
 * failed sign-in, a failing request status or a bad argument into a one-line message and a
 * ReturnCode, instead of letting the exception leave the handler.
 */
using System.CommandLine.Invocation;
using System.Net;
using System.Security.Authentication;

namespace Belrenix.CLI;

public class CommandsBase
{
    protected static async Task AuthorizedActionHandler(InvocationContext context, Func<InvocationContext, Task> action)
    {
        try
        {
            await action(context);
        }
        catch (HttpRequestException ex)
        {
            Console.WriteLine(ex.Message);
            context.ExitCode = (int)(ex.StatusCode switch
            {
                HttpStatusCode.Unauthorized or HttpStatusCode.Forbidden => ReturnCode.Unauthorized,
                HttpStatusCode.NotFound => ReturnCode.NotFound,
                HttpStatusCode.BadRequest => ReturnCode.InvalidArgument,
                _ => ReturnCode.UnexpectedError
            });
        }
        catch (AuthenticationException ex)
        {
            Console.WriteLine(ex.Message);
            context.ExitCode = (int)ReturnCode.Unauthorized;
        }
        catch (ArgumentException ex)
        {
            Console.WriteLine(ex.Message);
            context.ExitCode = (int)ReturnCode.InvalidArgument;
        }
        catch (OperationCanceledException)
        {
            // EndAuthorization has already printed why the sign-in ended.
            context.ExitCode = (int)ReturnCode.Canceled;
        }
        catch (Exception ex)
        {
            Console.WriteLine("An unexpected error occurred: {0}", ex.Message);
            context.ExitCode = (int)ReturnCode.UnexpectedError;
        }
    }
}
