using System.Text.RegularExpressions;

namespace Belrenix.Common;

public static partial class RegexPatterns
{
    // RFC 822/5322: https://emailregex.com/#:~:text=For%20specifications%20see%20[RFC%205322],to%2064%20characters%20before !NOTE the regex below matches RFC 822 with a few adjustments
    [GeneratedRegex(@"^[a-zA-Z0-9.!#$%&'*+\/=?^_`{|}~-]{1,64}@[a-zA-Z0-9](?:[a-zA-Z0-9-]{0,61}[a-zA-Z0-9])?(?:\.[a-zA-Z0-9](?:[a-zA-Z0-9-]{0,61}[a-zA-Z0-9])?)*$")]
    public static partial Regex EmailAddressRegex();

    [GeneratedRegex(@"\{([\w.]+)\}")]
    public static partial Regex ValueTokenRegex();
}
