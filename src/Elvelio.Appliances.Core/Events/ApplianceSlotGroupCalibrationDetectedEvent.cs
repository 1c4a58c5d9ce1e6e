/*
 * Reports a detected slot group calibration for an appliance, namespaced by the appliance id and
 * without live scopes. Plain ids and the thumbnail id pass straight into the serialization form.
 * The optional mosaic and each drop request are each turned into their own byte array. Deserialize
 * reverses each step and feeds the results to the primary constructor in parameter order.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Appliances.Core.Calibration;
using Elvelio.Appliances.Core.Requests.Calibrations;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

[method: SetsRequiredMembers]
public class ApplianceSlotGroupCalibrationDetectedEvent(
	Guid calibrationId,
	Guid applianceId,
	Guid customerId,
	Guid? thumbnailAssetId,
	ApplianceSlotGroupCalibrationMosaic? mosaic,
	IReadOnlyList<ApplianceSlotGroupCalibrationDropRequest> drops) : INamespacedEvent {
	public required Guid CalibrationId { get; init; } = calibrationId;
	public required Guid ApplianceId { get; init; } = applianceId;
	public required Guid CustomerId { get; init; } = customerId;
	public required Guid? ThumbnailAssetId { get; init; } = thumbnailAssetId;
	public required ApplianceSlotGroupCalibrationMosaic? Mosaic { get; init; } = mosaic;
	public required IReadOnlyList<ApplianceSlotGroupCalibrationDropRequest> Drops { get; init; } = drops;

	public string Namespace => ApplianceId.ToString();

	public ISerialization GetSerialization() => new ApplianceSlotGroupCalibrationDetectedEventSerialization {
		CalibrationId = CalibrationId,
		ApplianceId = ApplianceId,
		CustomerId = CustomerId,
		ThumbnailAssetId = ThumbnailAssetId,
		Mosaic = Mosaic?.SerializeToByteArray(),
		Drops = Drops.Select(drop => drop.SerializeToByteArray()).ToArray()
	};
}

public class ApplianceSlotGroupCalibrationDetectedEventSerialization : ISerialization<ApplianceSlotGroupCalibrationDetectedEvent> {
	public required Guid CalibrationId { get; init; }
	public required Guid ApplianceId { get; init; }
	public required Guid CustomerId { get; init; }
	public required Guid? ThumbnailAssetId { get; init; }
	public required byte[]? Mosaic { get; init; }
	public required byte[][] Drops { get; init; }

	/// <summary>
	/// CalibrationId, ApplianceId and CustomerId are all Guids, so swapping them here would still
	/// compile but misplace ids; keep this order matching the constructor.
	/// </summary>
	public ISerializableData Deserialize() => new ApplianceSlotGroupCalibrationDetectedEvent(
		CalibrationId,
		ApplianceId,
		CustomerId,
		ThumbnailAssetId,
		Mosaic?.Deserialize<ApplianceSlotGroupCalibrationMosaic>(),
		Drops.Select(drop => drop.Deserialize<ApplianceSlotGroupCalibrationDropRequest>()).ToList());
}
