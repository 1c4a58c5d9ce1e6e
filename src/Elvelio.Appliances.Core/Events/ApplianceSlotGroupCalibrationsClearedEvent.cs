/*
 * Signals that the calibrations of one slot group were cleared, namespaced by the appliance id and
 * scoped to the appliance and that slot group. It carries only three Guids, which are copied
 * directly into the serialization form with no conversion to bytes.
 */
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceSlotGroupCalibrationsClearedEvent(Guid applianceId, Guid slotGroupId, Guid customerId) : INamespacedEvent, IScopedEvent {
	public Guid ApplianceId { get; } = applianceId;
	public Guid SlotGroupId { get; } = slotGroupId;
	public Guid CustomerId { get; } = customerId;

	public string Namespace => ApplianceId.ToString();

	public IEnumerable<ILiveEventScope> Scopes =>
	[
		new ApplianceScope(ApplianceId),
		new ApplianceSlotGroupScope(ApplianceId, SlotGroupId)
	];

	public ISerialization GetSerialization() => new ApplianceSlotGroupCalibrationsClearedEventSerialization {
		ApplianceId = ApplianceId,
		SlotGroupId = SlotGroupId,
		CustomerId = CustomerId
	};
}

public class ApplianceSlotGroupCalibrationsClearedEventSerialization : ISerialization<ApplianceSlotGroupCalibrationsClearedEvent> {
	public required Guid ApplianceId { get; init; }
	public required Guid SlotGroupId { get; init; }
	public required Guid CustomerId { get; init; }

	/// <summary>
	/// All three arguments are Guids in the order appliance, slot group, customer. Swapping them
	/// would still compile, but the scopes and namespace would be built from the wrong ids.
	/// </summary>
	public ISerializableData Deserialize() => new ApplianceSlotGroupCalibrationsClearedEvent(
		ApplianceId,
		SlotGroupId,
		CustomerId);
}
