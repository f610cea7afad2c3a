/*
 * Groups filter arguments of type T, FilterArgument or a subclass, under one Operator; Arguments
 * may be null.
 */
using System.ComponentModel.DataAnnotations;

namespace Belrenix.Api.Models;

public class FilterDefinition<T> where T : FilterArgument
{
  public FilterDefinition(List<T> arguments, Operator op)
  {
    Operator = op;
    Arguments = arguments;
  }

  public FilterDefinition()
  { }

  public Operator Operator { get; init; }
  public List<T>? Arguments { get; init; }
}
