/*
 * Announces that a slot group was added to an appliance. The event is namespaced by the owning
 * appliance id and is delivered to the appliance scope and to the new slot group's own scope. The
 * slot group travels as a byte array, and the serialization form rebuilds the event by
 * deserializing those bytes and calling the constructor.
 */
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceSlotGroupCreatedEvent : IEvent, INamespacedEvent, ISerializableData, IScopedEvent {
    [SetsRequiredMembers]
    public ApplianceSlotGroupCreatedEvent(ApplianceSlotGroup slotGroup)
        => SlotGroup = slotGroup;

    public required ApplianceSlotGroup SlotGroup { get; init; }

    public string Namespace => SlotGroup.ApplianceId.ToString();

    /// <summary>
    /// The getter yields two scopes. The slot-group scope is keyed by both the appliance id and the
    /// slot group id, so listeners on either level receive the event.
    /// </summary>
    public IEnumerable<ILiveEventScope> Scopes =>
    [
        new ApplianceScope(SlotGroup.ApplianceId),
        new ApplianceSlotGroupScope(SlotGroup.ApplianceId, SlotGroup.Id)
    ];

    public ISerialization GetSerialization()
        => new ApplianceSlotGroupCreatedEventSerialization() {
            SlotGroup = SlotGroup.SerializeToByteArray()
        };
}

public class ApplianceSlotGroupCreatedEventSerialization : ISerialization<ApplianceSlotGroupCreatedEvent> {
    public required byte[] SlotGroup { get; init; }

    /// <summary>
    /// Going through the SetsRequiredMembers constructor means no initializer is needed for the
    /// required SlotGroup property.
    /// </summary>
    public ISerializableData Deserialize()
        => new ApplianceSlotGroupCreatedEvent(SlotGroup.Deserialize<ApplianceSlotGroup>());
}
