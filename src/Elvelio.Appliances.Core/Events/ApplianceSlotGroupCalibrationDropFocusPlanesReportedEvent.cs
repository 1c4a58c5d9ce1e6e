/*
 * Reports focus plane readings for one calibration drop as a plain event with neither a namespace
 * nor live scopes. Each plane report becomes its own byte array, so the serialization form holds a
 * byte[][]. Deserialize turns every element back into a report and hands the list to the
 * constructor, along with the ids and flag, which are left unchanged.
 */
using Elvelio.Appliances.Core.Calibration;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceSlotGroupCalibrationDropFocusPlanesReportedEvent(
	Guid calibrationId,
	Guid dropId,
	IReadOnlyList<ApplianceSlotGroupCalibrationDropFocusPlaneReport> planes,
	bool replacesStack,
	Guid customerId) : IEvent {
	public Guid CalibrationId { get; } = calibrationId;
	public Guid DropId { get; } = dropId;
	public IReadOnlyList<ApplianceSlotGroupCalibrationDropFocusPlaneReport> Planes { get; } = planes;
	public bool ReplacesStack { get; } = replacesStack;
	public Guid CustomerId { get; } = customerId;

	public ISerialization GetSerialization() => new ApplianceSlotGroupCalibrationDropFocusPlanesReportedEventSerialization {
		CalibrationId = CalibrationId,
		DropId = DropId,
		Planes = Planes.Select(plane => plane.SerializeToByteArray()).ToArray(),
		ReplacesStack = ReplacesStack,
		CustomerId = CustomerId
	};
}

public class ApplianceSlotGroupCalibrationDropFocusPlanesReportedEventSerialization : ISerialization<ApplianceSlotGroupCalibrationDropFocusPlanesReportedEvent> {
	public required Guid CalibrationId { get; init; }
	public required Guid DropId { get; init; }
	public required byte[][] Planes { get; init; }
	public required bool ReplacesStack { get; init; }
	public required Guid CustomerId { get; init; }

	/// <summary>
	/// ReplacesStack is copied as is in both directions, and nothing in this code acts on it.
	/// </summary>
	public ISerializableData Deserialize() => new ApplianceSlotGroupCalibrationDropFocusPlanesReportedEvent(
		CalibrationId,
		DropId,
		Planes.Select(plane => plane.Deserialize<ApplianceSlotGroupCalibrationDropFocusPlaneReport>()).ToList(),
		ReplacesStack,
		CustomerId);
}
