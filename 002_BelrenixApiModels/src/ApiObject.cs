/*
 * Minimal object carrying only an Id, which is empty when not set.
 */
namespace Belrenix.Api.Models;

public class ApiObject
{
    public string Id { get; init; } = "";
}
