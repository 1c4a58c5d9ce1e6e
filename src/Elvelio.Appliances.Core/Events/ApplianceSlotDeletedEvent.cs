/*
 * Announces a deleted appliance slot, namespaced by the slot's appliance id. The event travels as
 * the serialized slot in a single byte array.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

[method: SetsRequiredMembers]
public class ApplianceSlotDeletedEvent(ApplianceSlot slot) : INamespacedEvent, IScopedEvent {
	public required ApplianceSlot Slot { get; init; } = slot;

	public string Namespace => Slot.ApplianceId.ToString();

	/// <summary>
	/// Uses the same three scopes as slot creation, built from appliance id, slot group id and slot
	/// id, each adding one more id than the one before.
	/// </summary>
	public IEnumerable<ILiveEventScope> Scopes =>
	[
		new ApplianceScope(Slot.ApplianceId),
		new ApplianceSlotGroupScope(Slot.ApplianceId, Slot.SlotGroupId),
		new ApplianceSlotScope(Slot.ApplianceId, Slot.SlotGroupId, Slot.Id)
	];

	public ISerialization GetSerialization() => new ApplianceSlotDeletedEventSerialization {
		Slot = Slot.SerializeToByteArray()
	};
}

public class ApplianceSlotDeletedEventSerialization : ISerialization<ApplianceSlotDeletedEvent> {
	public required byte[] Slot { get; init; }

	/// <summary>
	/// Deserializes the slot bytes and passes the result to the primary constructor, so the
	/// required Slot is set without an initializer.
	/// </summary>
	public ISerializableData Deserialize() => new ApplianceSlotDeletedEvent(Slot.Deserialize<ApplianceSlot>());
}
