/*
 * Base of the settings an organization's single sign-on provider holds; a provider starts with a
 * new instance, and no file names a member.
 */
namespace Belrenix.Api.Models.SSOProviderSettings
{
    public class SsoProviderSettings
    {
    }
}
