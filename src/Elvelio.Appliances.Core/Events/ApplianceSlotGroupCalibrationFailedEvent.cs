/*
 * Reports a failed slot group calibration for an appliance, with a text reason. It is namespaced
 * by the appliance id and has no live scopes, and every field is copied unchanged into the
 * serialization form and back.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

[method: SetsRequiredMembers]
public class ApplianceSlotGroupCalibrationFailedEvent(Guid calibrationId, Guid applianceId, Guid customerId, string reason) : INamespacedEvent {
	public required Guid CalibrationId { get; init; } = calibrationId;
	public required Guid ApplianceId { get; init; } = applianceId;
	public required Guid CustomerId { get; init; } = customerId;
	/// <summary>
	/// Reason is marked required and non-nullable, but no check on its content is made here, so any
	/// string passed in is carried through as given.
	/// </summary>
	public required string Reason { get; init; } = reason;

	public string Namespace => ApplianceId.ToString();

	public ISerialization GetSerialization() => new ApplianceSlotGroupCalibrationFailedEventSerialization {
		CalibrationId = CalibrationId,
		ApplianceId = ApplianceId,
		CustomerId = CustomerId,
		Reason = Reason
	};
}

public class ApplianceSlotGroupCalibrationFailedEventSerialization : ISerialization<ApplianceSlotGroupCalibrationFailedEvent> {
	public required Guid CalibrationId { get; init; }
	public required Guid ApplianceId { get; init; }
	public required Guid CustomerId { get; init; }
	public required string Reason { get; init; }

	/// <summary>
	/// The three Guid arguments must keep constructor order, since a swap would still compile.
	/// </summary>
	public ISerializableData Deserialize() => new ApplianceSlotGroupCalibrationFailedEvent(
		CalibrationId,
		ApplianceId,
		CustomerId,
		Reason);
}
