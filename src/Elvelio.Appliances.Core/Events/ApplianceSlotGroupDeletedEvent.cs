/*
 * Announces that a slot group was removed from an appliance. The payload is the slot group itself,
 * so the namespace and scope ids still come from the removed object. The slot group is carried as
 * bytes and rebuilt through the constructor on deserialization.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceSlotGroupDeletedEvent : IEvent, INamespacedEvent, ISerializableData, IScopedEvent {
    [SetsRequiredMembers]
    public ApplianceSlotGroupDeletedEvent(ApplianceSlotGroup slotGroup)
        => SlotGroup = slotGroup;

    public required ApplianceSlotGroup SlotGroup { get; init; }

    public string Namespace => SlotGroup.ApplianceId.ToString();

    /// <summary>
    /// Both scopes are built from the deleted slot group's own ApplianceId and Id, giving listeners
    /// on the appliance and on that group one copy each.
    /// </summary>
    public IEnumerable<ILiveEventScope> Scopes =>
    [
        new ApplianceScope(SlotGroup.ApplianceId),
        new ApplianceSlotGroupScope(SlotGroup.ApplianceId, SlotGroup.Id)
    ];

    public ISerialization GetSerialization()
        => new ApplianceSlotGroupDeletedEventSerialization() {
            SlotGroup = SlotGroup.SerializeToByteArray()
        };
}

public class ApplianceSlotGroupDeletedEventSerialization : ISerialization<ApplianceSlotGroupDeletedEvent> {
    public required byte[] SlotGroup { get; init; }

    /// <summary>
    /// The byte array must hold a serialized ApplianceSlotGroup for the event to be rebuilt.
    /// </summary>
    public ISerializableData Deserialize()
        => new ApplianceSlotGroupDeletedEvent(SlotGroup.Deserialize<ApplianceSlotGroup>());
}
