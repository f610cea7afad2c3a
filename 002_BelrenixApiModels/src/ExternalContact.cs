/*
 * Name and email of an outside contact, set once through the constructor.
 */
using System.ComponentModel.DataAnnotations;

namespace Belrenix.Api.Models;

public class ExternalContact
{
  public ExternalContact(string givenName, string surname, string email)
  {
    GivenName = givenName;
    Surname = surname;
    Email = email;
  }

  public string? GivenName { get; init; }

  public string? Surname { get; init; }

  public string? Email { get; init; }
}
