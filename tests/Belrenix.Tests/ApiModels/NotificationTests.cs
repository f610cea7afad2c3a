/*
 * Tests how NotificationModel is read from JSON by BelrenixJsonSerializer, and the rules around
 * it: which events each channel allows, value equality of FieldChange, and the reason strings
 * returned by recipient and sender checks. Each negative test starts from ValidJson and changes
 * one token with string.Replace. This way only that token differs from a notification known to
 * read correctly.
 */
using Xunit;
using Belrenix.Api.Models;
using Belrenix.Common.Json;

namespace Belrenix.Tests.ApiModels;

public class NotificationTests
{
    /// <summary>
    /// Enum values come as camel-case strings such as "emailAndInApp" and must map to PascalCase
    /// members. groupRecipientIds is an explicit null.
    /// </summary>
    private const string ValidJson = """
        {"orgId": "o1", "senderId": "u0", "userRecipientIds": ["u1"], "groupRecipientIds": null,
         "nonUserRecipients": [{"address": "ext@example.com", "displayName": "Ext"}],
         "channel": "emailAndInApp", "notificationEvent": "issueTargetChanged",
         "objects": [{"objectId": "i1", "objectType": "issue",
                      "fieldChange": {"field": "status", "oldValue": "open", "newValue": "closed"}}],
         "attributes": {"target": "t1"}}
        """;

    [Fact]
    public void NotificationModel_ReadsAValidNotificationFromJson()
    {
        var model = BelrenixJsonSerializer.Deserialize<NotificationModel>(ValidJson)!;

        Assert.Equal(("o1", "u0"), (model.OrgId, model.SenderId));
        Assert.Equal((NotificationChannel.EmailAndInApp, NotificationEvent.IssueTargetChanged), (model.Channel, model.NotificationEvent));
        Assert.Equal(["u1"], model.UserRecipientIds);
        // Assert.Empty throws on null, so a JSON null here must come back as an empty collection.
        Assert.Empty(model.GroupRecipientIds);
        Assert.Equal("ext@example.com", Assert.Single(model.NonUserRecipients).Address);
        Assert.Equal(new FieldChange(NotificationFieldChangeField.Status, "open", "closed"), Assert.Single(model.Objects).FieldChange);
        Assert.Equal("t1", model.Attributes["target"]);
    }

    [Fact]
    public void NotificationModel_RejectsAnEventTheChannelDoesNotCarry()
    {
        // Email does not carry issueTargetChanged, so the whole read throws instead of returning a
        // model.
        var json = ValidJson.Replace("emailAndInApp", "email");

        Assert.Throws<ArgumentException>(() => BelrenixJsonSerializer.Deserialize<NotificationModel>(json));
    }

    [Fact]
    public void NotificationModel_AppliesItsOwnRulesOnAChannelTheEventTableDoesNotList()
    {
        // The first read fails even though only the channel and event changed. Changing the object
        // type from "issue" to "task" makes it succeed, so this channel's rule also looks at the
        // objects' types.
        var json = ValidJson.Replace("emailAndInApp", "assignedTaskDue").Replace("issueTargetChanged", "taskDueIn24Hours");

        Assert.Throws<ArgumentException>(() => BelrenixJsonSerializer.Deserialize<NotificationModel>(json));
        var model = BelrenixJsonSerializer.Deserialize<NotificationModel>(json.Replace("\"issue\"", "\"task\""))!;
        Assert.Equal(NotificationChannel.AssignedTaskDue, model.Channel);
    }

    [Fact]
    public void ValidateEvent_AllowsOnlyTheEventsListedForTheChannel()
    {
        // These three calls return without throwing. InviteSent is allowed on Email but refused on
        // Callout and EmailOptionalCallout.
        NotificationChannel.Email.ValidateEvent(NotificationEvent.InviteSent);
        NotificationChannel.Callout.ValidateEvent(NotificationEvent.ControlWorkflowChanged);
        NotificationChannel.EmailAndInApp.ValidateEvent(NotificationEvent.ControlWorkflowChanged);

        Assert.Throws<ArgumentException>(() => NotificationChannel.Callout.ValidateEvent(NotificationEvent.InviteSent));
        Assert.Throws<ArgumentException>(() => NotificationChannel.EmailOptionalCallout.ValidateEvent(NotificationEvent.InviteSent));
    }

    [Fact]
    public void FieldChange_EqualsByFieldAndBothValues()
    {
        var change = new FieldChange(NotificationFieldChangeField.DueDate, null, "2024-01-01");

        Assert.Equal(new FieldChange(NotificationFieldChangeField.DueDate, null, "2024-01-01"), change);
        Assert.Equal(new FieldChange(NotificationFieldChangeField.DueDate, null, "2024-01-01").GetHashCode(), change.GetHashCode());
        // A null old value and an empty-string old value make unequal changes.
        Assert.NotEqual(new FieldChange(NotificationFieldChangeField.DueDate, "", "2024-01-01"), change);
        Assert.NotEqual(new FieldChange(NotificationFieldChangeField.Status, null, "2024-01-01"), change);
        Assert.False(change.Equals(null));
        Assert.False(change.Equals("2024-01-01"));
    }

    [Fact]
    public void GetInvalidRecipientString_NamesTheFirstFailingCheck()
    {
        var recipient = new User { UserId = "u1", State = UserState.Pending, Type = OrgUserType.Contact };
        var self = new NotificationSender(recipient, "u1");

        // A pending contact passes. A null user gives USER_NOT_FOUND. An undefined state comes
        // back as its number in text. A ServiceAccount comes back as its type name. Self-send is
        // refused only for InviteSent.
        Assert.Null(NotificationRecipient.GetInvalidRecipientString(recipient));
        Assert.Equal("USER_NOT_FOUND", NotificationRecipient.GetInvalidRecipientString(null));
        Assert.Equal("9", NotificationRecipient.GetInvalidRecipientString(new User { State = (UserState)9 }));
        Assert.Equal("ServiceAccount", NotificationRecipient.GetInvalidRecipientString(new User { Type = OrgUserType.ServiceAccount }));
        Assert.Equal("SELF_SEND_DISABLED", NotificationRecipient.GetInvalidRecipientString(recipient, self, NotificationEvent.InviteSent));
        Assert.Null(NotificationRecipient.GetInvalidRecipientString(recipient, self, NotificationEvent.IssueTargetChanged));
        // A sender built without the id does not count as the recipient.
        Assert.Null(NotificationRecipient.GetInvalidRecipientString(recipient, new NotificationSender(recipient), NotificationEvent.InviteSent));
    }

    [Fact]
    public void GetInvalidSenderString_AcceptsServiceAccountsButNotUnknownStatesOrTypes()
    {
        // Unlike a recipient, a service-account sender is accepted. An undefined type value comes
        // back as "7".
        Assert.Null(NotificationSender.GetInvalidSenderString(new User { Type = OrgUserType.ServiceAccount }));
        Assert.Equal("USER_NOT_FOUND", NotificationSender.GetInvalidSenderString(null));
        Assert.Equal("9", NotificationSender.GetInvalidSenderString(new User { State = (UserState)9 }));
        Assert.Equal("7", NotificationSender.GetInvalidSenderString(new User { Type = (OrgUserType)7 }));
    }
}
