/*
 * Organization models: the organization record with its sign-on settings, internet domains and
 * locale, plus filters, features, deletion results and patches for its single sign-on providers.
 * Domains and providers are themselves organization-owned records, held as lists on the
 * organization that start as empty lists, not null.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using NodaTime;

#nullable enable
namespace Belrenix.Api.Models
{
    public class Organization : OrgEntityBase, ILocalizable
    {
        /// <summary>
        /// null! only silences the nullable warning; Name stays null until an object initializer
        /// sets it.
        /// </summary>
        public string Name { get; init; } = null!;
        public OrganizationType? Type { get; init; }
        public string? OrgEmailPhotoName { get; init; }
        public bool UseEmailPhoto { get; init; }
        public MultiFactorAuthentication? Mfa { get; init; }
        public SsoRequirement SsoRequired { get; init; }
        public List<OrgInternetDomain> InternetDomains { get; init; } = new List<OrgInternetDomain>();
        /// <summary>
        /// A generic class is invariant, so this list holds providers typed on the base settings
        /// class. A provider must be built with that base type argument to be added, though its
        /// Settings can still hold a derived instance.
        /// </summary>
        public List<OrgSsoProvider<SSOProviderSettings.SsoProviderSettings>> SsoProviders { get; init; } = new List<OrgSsoProvider<SSOProviderSettings.SsoProviderSettings>>();
        public string TimeZone { get; init; } = "";
        public string Language { get; init; } = "";
        public string Locale { get; init; } = "";

        public Instant? DeleteOn { get; init; } = null;
    }

    public class OrganizationAppId
    {
        public Organization Org { get; init; } = new Organization();
        // eg OpsProof
        public string AppId { get; init; } = "";
    }

    public class OrganizationFilter
    {
        public string? Name { get; init; }
        public bool? CompanyOnly { get; init; }
        public bool? IncludeArchived { get; init; } = null;

        // Name of a feature, use to filter the list of orgs by searching for
        // this name within the set of features in the org.
        public string? EnabledFeature { get; init; }

        public string? DisabledFeature { get; init; }
        
        public OrganizationType? Type { get; init; }

       /// <summary>
       /// Only Name and CompanyOnly can be passed here; the other filters are set with an object
       /// initializer, which their init accessors allow.
       /// </summary>
       public OrganizationFilter(string? name = null, bool? companyOnly = null)
        {
            Name = name;
            CompanyOnly = companyOnly;
        }
    }

    public class OrgFeature : OrgEntityBase
    {
        public string FeatureId { get; init; } = "";
        public bool? OrgBooleanValue { get; init; }
        public int? OrgIntegerValue { get; init; }
    }

    public class OrgIntegrationDeletionResult
    {
        public string IntegrationType { get; init; } = "";
        public bool? Success { get; init; }
        public string Message { get; init; } = "";
    }

    // internet domain associated with an organization's account
    public class OrgInternetDomain : OrgEntityBase
    {
        public string Name { get; init; } = "";
        public string Subdomain { get; init; } = "";
    }

    // SSO provider, settings related to OrgUser's SSO accounts
    public class OrgSsoProvider<TSettings> : OrgEntityBase where TSettings : SSOProviderSettings.SsoProviderSettings, new()
    {
        // OIDC or SAML
        public string Provider { get; init; } = "";
        /// <summary>
        /// The new() constraint lets every provider start with a default settings instance, so
        /// Settings is not null unless it is set to null.
        /// </summary>
        public TSettings Settings { get; init; } = new TSettings();
    }

    public class OrgSsoProviderPatch
    {
        public ObjectStatus? Status { get; init; }
        public string? IdpId { get; init; }
        public string? Error { get; init; }
        public bool? ClearError { get; init; }
    }

}
