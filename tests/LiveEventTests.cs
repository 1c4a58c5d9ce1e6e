/*
 * Checks how domain events turn into live-channel messages. It covers the method name and
 * camelCase JSON payload after a byte round trip, the scope strings each event type yields, and
 * parsing composite scope resources back into their ids. It also covers the alternative forms that
 * error and assignment events expand into. The ids and sample entities come from Samples.
 */
using Elvelio.Appliances.Core.Errors;
using Elvelio.Appliances.Core.Events;
using Elvelio.Channels.Notifications.Core;
using Elvelio.Channels.Notifications.Core.Events;
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;
using static Paprika.Application.Installer.Tests.Samples;

namespace Paprika.Application.Installer.Tests;

public class LiveEventTests
{
    /// <summary>
    /// Expected scope strings in Namespace:Resource form, matching what Names builds.
    /// </summary>
    private static readonly string Customer = $"CUSTOMER:{B}", Appl = $"APPLIANCE:{A}", Group = $"APPLIANCE_SLOT_GROUP:{A}/{D}";

    /// <summary>
    /// Joins the scopes with single spaces, keeping their order, so the tests also check the order
    /// in which scopes are listed.
    /// </summary>
    private static string Names(IEnumerable<ILiveEventScope> scopes) => string.Join(" ", scopes.Select(scope => $"{scope.Namespace}:{scope.Resource}"));

    [Fact]
    public void Scoped_event_goes_live_with_its_type_name_camel_case_payload_and_scopes()
    {
        var @event = new ApplianceSlotCreatedEvent(Slot);

        // A round trip through bytes shows that the method, payload and scopes all survive
        // serialisation.
        var live = new LiveEvent(@event.AsAction(), @event.Scopes).SerializeToByteArray().Deserialize<LiveEvent>();

        Assert.Equal("ApplianceSlotCreatedEvent", live.Action.Method);
        // The payload nests the slot under a camelCase "slot" key.
        Assert.Contains($"{{\"slot\":{{\"id\":\"{C}\",\"applianceId\":\"{A}\",\"slotGroupId\":\"{D}\",\"index\":3}}", live.Action.Payload);
        // Slot scopes come outermost first: appliance, then group, then the slot, whose resource
        // joins three ids with slashes.
        Assert.Equal($"{Appl} {Group} APPLIANCE_SLOT:{A}/{D}/{C}", Names(live.Scopes));
        // GetSegments splits the slot resource back into its three ids, in the same order.
        ApplianceSlotScope.GetSegments(live.Scopes.Last().Resource, out var applianceId, out var slotGroupId, out var slotId);
        Assert.Equal((A, D, C), (applianceId, slotGroupId, slotId));
    }

    /// <summary>
    /// Each row pairs an event with its expected scope string. Error events go to the customer and
    /// appliance scopes, and firmware events go to GLOBAL with an empty resource. Notifications
    /// built with a user id go to that user's scope and those without go to the customer. A read
    /// notification uses the second argument for its user scope and has no scope at all without it.
    /// </summary>
    public static TheoryData<IScopedEvent, string> ScopedEvents()
    {
        var error = Error(new CameraDisconnectedErrorContext());
        var status = $"{Customer} {Appl}";
        return new TheoryData<IScopedEvent, string>
        {
            { new ApplianceCreatedEvent(Appliance()), Customer }, { new ApplianceDeletedEvent(Appliance()), Customer },
            { new ApplianceUpdatedEvent(Appliance()), Customer }, { new AppliancePingEvent(Appliance()), Customer },
            { new AppliancePongEvent(Appliance()), Customer },
            { new ApplianceErrorCreatedEvent(error), status }, { new ApplianceErrorNormalizedEvent(error), status },
            { new ApplianceErrorUpdatedEvent(error), status },
            { new ApplianceErrorNotificationCreatedEvent(new() { CustomerId = B, ApplianceId = A }), status },
            { new ApplianceStatusUpdatedEvent(Status), status }, { new ApplianceStatusUpdateCreatedEvent(Status), Appl },
            { new ApplianceParametersCreatedEvent(LineParameters), Appl }, { new ApplianceParametersUpdatedEvent(LineParameters), Appl },
            { new ApplianceSlotGroupCreatedEvent(SlotGroup), $"{Appl} {Group}" }, { new ApplianceSlotGroupUpdatedEvent(SlotGroup), $"{Appl} {Group}" },
            { new ApplianceSlotGroupDeletedEvent(SlotGroup), $"{Appl} {Group}" },
            { new ApplianceSlotUpdatedEvent(Slot), $"{Appl} {Group} APPLIANCE_SLOT:{A}/{D}/{C}" },
            { new ApplianceSlotDeletedEvent(Slot), $"{Appl} {Group} APPLIANCE_SLOT:{A}/{D}/{C}" },
            { new ApplianceSlotGroupCalibrationRequestedEvent(Calibration()), $"{Appl} {Group}" },
            { new ApplianceSlotGroupCalibrationUpdatedEvent(Calibration()), $"{Appl} {Group}" },
            { new ApplianceSlotGroupCalibrationDropFocusChosenEvent(A, D, C, B, null, 1m, B), $"{Appl} {Group}" },
            { new ApplianceSlotGroupCalibrationsClearedEvent(A, D, B), $"{Appl} {Group}" },
            { new FirmwareCreatedEvent(Firmware), "GLOBAL:" }, { new FirmwareUpdatedEvent(Firmware), "GLOBAL:" },
            { new NotificationCreatedEvent(Notification(null)), Customer }, { new NotificationCreatedEvent(Notification(C)), $"USER:{B}/{C}" },
            { new NotificationDeletedEvent(Notification(null)), Customer }, { new NotificationDeletedEvent(Notification(C)), $"USER:{B}/{C}" },
            { new NotificationReadEvent(Notification(C, D)), $"USER:{B}/{D}" }, { new NotificationReadEvent(Notification(C)), "" }
        };
    }

    [Theory]
    [MemberData(nameof(ScopedEvents))]
    public void Scoped_events_name_their_live_scopes(IScopedEvent @event, string scopes)
    {
        // Compared as one joined string, so extra, missing or reordered scopes all fail.
        Assert.Equal(scopes, Names(@event.Scopes));
    }

    [Fact]
    public void Composite_scope_resources_parse_back_into_their_ids()
    {
        // Each composite resource parses back into the ids it was built from.
        UserScope.GetSegments(new UserScope(B, C).Resource, out var customerId, out var userId);
        ApplianceSlotGroupScope.GetSegments(new ApplianceSlotGroupScope(A, D).Resource, out var applianceId, out var slotGroupId);
        EmbryoIncubatorProcedureSubjectScope.GetSegments(new EmbryoIncubatorProcedureSubjectScope(C, D).Resource, out var procedureId, out var subjectId);

        Assert.Equal((B, C, A, D, C, D), (customerId, userId, applianceId, slotGroupId, procedureId, subjectId));
        Assert.Equal($"EMBRYO_INCUBATOR_PROCEDURE:{C} EMBRYO_INCUBATOR_PATIENT:{D} EMBRYO_INCUBATOR_PROCEDURE_SUBJECT:{C}/{D}",
            Names([new EmbryoIncubatorProcedureScope(C), new EmbryoIncubatorPatientScope(D), new EmbryoIncubatorProcedureSubjectScope(C, D)]));
    }

    [Fact]
    public void Action_with_its_own_payload_keeps_the_event_type_name()
    {
        // A payload passed to AsAction replaces the event's own payload, but the method stays the
        // event type's name.
        var action = new ApplianceCreatedEvent(Appliance()).AsAction(new { Model = Elvelio.Appliances.Core.ApplianceModelType.BelravikV1, At = Now });

        // The enum is written as its name and the time in UTC ISO form with a Z suffix.
        Assert.Equal(("ApplianceCreatedEvent", "{\"model\":\"BelravikV1\",\"at\":\"2025-03-04T05:06:07Z\"}"), (action.Method, action.Payload));
    }

    /// <summary>
    /// Each row gives the event kind, the expected notification variant, and the key used in its
    /// text identifiers.
    /// </summary>
    [Theory]
    [InlineData(false, NotificationVariant.Danger, "errorObservation")]
    [InlineData(true, NotificationVariant.Success, "errorNormalization")]
    public void Error_events_give_their_notification_form(bool normalized, NotificationVariant variant, string key)
    {
        var error = Error(new SerialPortPeripheralDisconnectedErrorContext("ttyUSB0", "thermostat"));
        // A created error maps to Danger with errorObservation, and a normalised one maps to
        // Success with errorNormalization.
        IPolymorphicEvent @event = normalized ? new ApplianceErrorNormalizedEvent(error) : new ApplianceErrorCreatedEvent(error);

        // The event must expand into exactly one form, a notification request.
        var request = Assert.IsType<NotificationRequestedEvent>(Assert.Single(@event.GetAlternativeForms())).Request;

        // A null UserId means the notification goes to the customer as a whole.
        Assert.Equal((B, null, variant, NotificationIcon.Entity), (request.CustomerId, request.UserId, request.Variant, request.Icon));
        // The identifier ends in the context type name without its ErrorContext suffix:
        // SerialPortPeripheralDisconnectedErrorContext gives SerialPortPeripheralDisconnected.
        Assert.Equal($"{{\"identifier\":\"notifications.appliances.{key}.title.SerialPortPeripheralDisconnected\",\"parameters\":[]}}", request.Title);
        Assert.Equal($"{{\"identifier\":\"notifications.appliances.{key}.message.SerialPortPeripheralDisconnected\",\"parameters\":[]}}", request.Message);
        // The link points to the error details, with the appliance and error ids as named
        // parameters.
        Assert.Equal($"{{\"identifier\":\"appliances.applianceErrorDetails\",\"parameters\":[{{\"name\":\"applianceId\",\"value\":\"{A}\"}},{{\"name\":\"errorId\",\"value\":\"{C}\"}}]}}", request.Link);
    }

    [Fact]
    public void Assigned_appliance_is_told_as_created_for_the_new_owner_and_deleted_for_the_old()
    {
        // The first argument is the appliance with its new owner and the second carries the old
        // owner.
        var forms = new ApplianceAssignedEvent(Appliance(C), Appliance()).GetAlternativeForms().ToList();

        // Forms come in a fixed order: created for the new owner, then deleted for the old.
        Assert.Equal(C, Assert.IsType<ApplianceCreatedEvent>(forms[0]).Appliance.CustomerId);
        Assert.Equal(B, Assert.IsType<ApplianceDeletedEvent>(forms[1]).Appliance.CustomerId);
        Assert.Equal(2, forms.Count);
    }
}
