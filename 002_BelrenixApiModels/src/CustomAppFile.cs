/*
 * One file of a custom app package: its name and its contents as a string.
 */
namespace Belrenix.Api.Models;

public class CustomAppFile
{
    public string Filename { get; init; } = "";
    public string Contents { get; init; } = "";
}
