/*
 * Combinable bit flags: NonZero | Positive equals 3, and None (0) sets no bits.
 */
using System;
namespace Belrenix.Api.Models
{
  [Flags]
  public enum NumericBoundaryConstraints
  {
    None = 0,
    NonZero = 1,
    Positive = 2
  };
}
