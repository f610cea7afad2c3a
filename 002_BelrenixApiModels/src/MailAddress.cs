/*
 * Subclasses the framework mail address so System.Text.Json can build it through the two-argument
 * constructor marked JsonConstructor.
 */
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models;

public class MailAddress : System.Net.Mail.MailAddress
{
    public MailAddress(string address) : base(address)
    {
    }

    [JsonConstructor]
    public MailAddress(string address, string displayName) : base(address, displayName)
    {
    }
}
