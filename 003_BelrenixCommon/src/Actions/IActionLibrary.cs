/*
 * Finds an action by name, returning null when none matches.
 */
namespace Belrenix.Common.Actions;

public interface IActionLibrary
{
    IAction? GetAction(string name);
}
