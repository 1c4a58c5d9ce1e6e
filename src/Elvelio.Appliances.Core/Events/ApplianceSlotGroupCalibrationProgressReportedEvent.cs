/*
 * Reports calibration progress for an appliance as a decimal, namespaced by the appliance id and
 * without live scopes. The serialization form mirrors the four fields, and Deserialize passes them
 * back in constructor order.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

[method: SetsRequiredMembers]
public class ApplianceSlotGroupCalibrationProgressReportedEvent(Guid calibrationId, Guid applianceId, Guid customerId, decimal progress) : INamespacedEvent {
	public required Guid CalibrationId { get; init; } = calibrationId;
	public required Guid ApplianceId { get; init; } = applianceId;
	public required Guid CustomerId { get; init; } = customerId;
	/// <summary>
	/// Progress is stored and serialized exactly as given, with no range or scale enforced here, so
	/// a value such as 0.5 or 50 passes through unchanged.
	/// </summary>
	public required decimal Progress { get; init; } = progress;

	public string Namespace => ApplianceId.ToString();

	public ISerialization GetSerialization() => new ApplianceSlotGroupCalibrationProgressReportedEventSerialization {
		CalibrationId = CalibrationId,
		ApplianceId = ApplianceId,
		CustomerId = CustomerId,
		Progress = Progress
	};
}

public class ApplianceSlotGroupCalibrationProgressReportedEventSerialization : ISerialization<ApplianceSlotGroupCalibrationProgressReportedEvent> {
	public required Guid CalibrationId { get; init; }
	public required Guid ApplianceId { get; init; }
	public required Guid CustomerId { get; init; }
	public required decimal Progress { get; init; }

	/// <summary>
	/// CalibrationId, ApplianceId and CustomerId share the Guid type, so their order here must
	/// match the constructor or ids end up swapped.
	/// </summary>
	public ISerializableData Deserialize() => new ApplianceSlotGroupCalibrationProgressReportedEvent(
		CalibrationId,
		ApplianceId,
		CustomerId,
		Progress);
}
