/*
 * Error payload that carries an optional message.
 */
namespace Belrenix.Api.Models;

public class ApiErrorBody
{
    public string? Message { get; init; }
}
