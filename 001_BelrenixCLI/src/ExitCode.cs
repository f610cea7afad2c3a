/*
 * The exit codes the commands return, joined to the ReturnCode values that Program.cs declares.
 */
namespace Belrenix.CLI;

enum ExitCode
{
    Success = ReturnCode.Success,
    UsageError = ReturnCode.InvalidArgument,
    OtherError = ReturnCode.UnexpectedError
}
