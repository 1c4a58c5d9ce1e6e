/*
 * Announces a change to one slot. The event is namespaced by the appliance id and is sent to three
 * nested live scopes: the appliance, the slot's group, and the slot itself. The slot is carried as
 * a byte array and rebuilt through the constructor on deserialization.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceSlotUpdatedEvent : IEvent, INamespacedEvent, ISerializableData, IScopedEvent {
    [SetsRequiredMembers]
    public ApplianceSlotUpdatedEvent(ApplianceSlot slot)
        => Slot = slot;

    public required ApplianceSlot Slot { get; init; }

    public string Namespace => Slot.ApplianceId.ToString();

    /// <summary>
    /// Builds three scopes from the slot's ApplianceId, SlotGroupId and Id. The slot scope needs
    /// all three ids, and the group scope needs the first two.
    /// </summary>
    public IEnumerable<ILiveEventScope> Scopes =>
    [
        new ApplianceScope(Slot.ApplianceId),
        new ApplianceSlotGroupScope(Slot.ApplianceId, Slot.SlotGroupId),
        new ApplianceSlotScope(Slot.ApplianceId, Slot.SlotGroupId, Slot.Id)
    ];

    public ISerialization GetSerialization()
        => new ApplianceSlotUpdatedEventSerialization() {
            Slot = Slot.SerializeToByteArray()
        };
}

public class ApplianceSlotUpdatedEventSerialization : ISerialization<ApplianceSlotUpdatedEvent> {
    public required byte[] Slot { get; init; }

    /// <summary>
    /// Deserializes the bytes to an ApplianceSlot before calling the constructor.
    /// </summary>
    public ISerializableData Deserialize()
        => new ApplianceSlotUpdatedEvent(Slot.Deserialize<ApplianceSlot>());
}
