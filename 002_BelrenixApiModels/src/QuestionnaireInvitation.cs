/*
 * Questionnaire invitations sent to a vendor contact. They are built only through constructors
 * that assign every value, and their properties are read-only after that. Each invitation ties a
 * questionnaire and a vendor to its status, user type, latest response version and recipients.
 */
using NodaTime;

using System;
using System.Collections.Generic;

#nullable enable
namespace Belrenix.Api.Models
{
    public class QuestionnaireInvitation : OrgEntityBase
    {
        /// <summary>
        /// System.Text.Json can deserialize through this constructor because it is the only public
        /// one. It matches each parameter to the property of the same name without regard to case,
        /// so renaming a parameter without its property breaks the match.
        /// </summary>
        public QuestionnaireInvitation(
            string orgId,
            string id,
            // Unique to Questionnaire Invitations
            string questionnaireId,
            string invitationId,
            int version,
            string vendorId,
            string vendorName,
            string contactGivenName,
            string contactSurname,
            string contactEmail,
            QuestionnaireStatus questionnaireStatus,
            QuestionnaireInvitationUserType invitationUserType,
            int latestResponseVersion,
            List<QuestionnaireInvitationRecipient> recipients)
        {
            // OrgId is init-only on the base class, and a derived constructor may still assign it.
            OrgId = orgId;
            Id = id;

            QuestionnaireId = questionnaireId;
            InvitationId = invitationId;
            Version = version;
            VendorId = vendorId;
            VendorName = vendorName;
            ContactGivenName = contactGivenName;
            ContactSurname = contactSurname;
            ContactEmail = contactEmail;
            QuestionnaireStatus = questionnaireStatus;
            InvitationUserType = invitationUserType;
            LatestResponseVersion = latestResponseVersion;
            Recipients = recipients;
        }

        public string QuestionnaireId { get; }
        public string InvitationId { get; }
        public int Version { get; }
        public string VendorId { get; }
        public string VendorName { get; }
        public string ContactGivenName { get; }
        public string ContactSurname { get; }
        public string ContactEmail { get; }
        public QuestionnaireStatus QuestionnaireStatus { get; }
        public QuestionnaireInvitationUserType InvitationUserType { get; }
        public int LatestResponseVersion { get; }
        /// <summary>
        /// The reference is read-only, but the list passed in is stored as given, so its items can
        /// still change.
        /// </summary>
        public List<QuestionnaireInvitationRecipient> Recipients { get; }
    }

    public class QuestionnaireInvitationRecipient
    {
        public QuestionnaireInvitationRecipient(
            string email,
            string name)
        {
            Email = email;
            Name = name;
        }

        public string Email { get; }
        public string Name { get; }
    }

}
