/*
 * A function parameter, given as a string selector and a Selector value.
 */
using NodaTime;
using System.ComponentModel.DataAnnotations;

namespace Belrenix.Api.Models;

public class FunctionDefinition
{
  public string StringSelector { get; set; } = "";
  public Selector Selector { get; set; }
}
