/*
 * Maps string keys to User objects, empty by default.
 */
namespace Belrenix.Api.Models;

public class Lookups
{
    public Dictionary<string, User> User { get; init; } = new Dictionary<string, User>();
}
