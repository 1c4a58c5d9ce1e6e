/*
 * Records that a focus height was chosen for one calibration drop, namespaced by the appliance id
 * and scoped to the appliance and its slot group. Its properties are get-only and set only by the
 * primary constructor. The serialization form therefore copies each value field by field, and
 * Deserialize passes them back by position.
 */
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceSlotGroupCalibrationDropFocusChosenEvent(
	Guid applianceId,
	Guid slotGroupId,
	Guid calibrationId,
	Guid dropId,
	Guid? slotId,
	decimal? chosenFocusZInMillimetres,
	Guid customerId) : INamespacedEvent, IScopedEvent {

	public Guid ApplianceId { get; } = applianceId;
	public Guid SlotGroupId { get; } = slotGroupId;
	public Guid CalibrationId { get; } = calibrationId;
	public Guid DropId { get; } = dropId;
	/// <summary>
	/// SlotId and the chosen focus height may be null, and a null travels unchanged through
	/// serialization with no substitute value.
	/// </summary>
	public Guid? SlotId { get; } = slotId;
	public decimal? ChosenFocusZInMillimetres { get; } = chosenFocusZInMillimetres;
	public Guid CustomerId { get; } = customerId;

	public string Namespace => ApplianceId.ToString();

	/// <summary>
	/// The slot id adds no scope even when present, so only the appliance and slot group scopes are
	/// listed.
	/// </summary>
	public IEnumerable<ILiveEventScope> Scopes =>
	[
		new ApplianceScope(ApplianceId),
		new ApplianceSlotGroupScope(ApplianceId, SlotGroupId)
	];

	public ISerialization GetSerialization() => new ApplianceSlotGroupCalibrationDropFocusChosenEventSerialization {
		ApplianceId = ApplianceId,
		SlotGroupId = SlotGroupId,
		CalibrationId = CalibrationId,
		DropId = DropId,
		SlotId = SlotId,
		ChosenFocusZInMillimetres = ChosenFocusZInMillimetres,
		CustomerId = CustomerId
	};
}

public class ApplianceSlotGroupCalibrationDropFocusChosenEventSerialization : ISerialization<ApplianceSlotGroupCalibrationDropFocusChosenEvent> {
	public required Guid ApplianceId { get; init; }
	public required Guid SlotGroupId { get; init; }
	public required Guid CalibrationId { get; init; }
	public required Guid DropId { get; init; }
	public required Guid? SlotId { get; init; }
	public required decimal? ChosenFocusZInMillimetres { get; init; }
	public required Guid CustomerId { get; init; }

	/// <summary>
	/// Four Guids lead the argument list and CustomerId comes last after the decimal, so reordering
	/// them would still compile but mix up ids.
	/// </summary>
	public ISerializableData Deserialize() => new ApplianceSlotGroupCalibrationDropFocusChosenEvent(
		ApplianceId,
		SlotGroupId,
		CalibrationId,
		DropId,
		SlotId,
		ChosenFocusZInMillimetres,
		CustomerId);
}
