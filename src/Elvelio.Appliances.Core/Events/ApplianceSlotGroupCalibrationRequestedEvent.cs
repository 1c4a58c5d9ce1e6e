/*
 * Announces a requested slot group calibration. It takes the appliance and slot group ids from the
 * calibration for its namespace and two live scopes, and serializes the whole calibration as a
 * single byte array.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Appliances.Core.Calibration;
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

[method: SetsRequiredMembers]
public class ApplianceSlotGroupCalibrationRequestedEvent(ApplianceSlotGroupCalibration calibration) : INamespacedEvent, IScopedEvent {
	public required ApplianceSlotGroupCalibration Calibration { get; init; } = calibration;

	public string Namespace => Calibration.ApplianceId.ToString();

	/// <summary>
	/// Scopes stop at the slot group level: first the appliance scope, then the slot group scope
	/// built from the same appliance id.
	/// </summary>
	public IEnumerable<ILiveEventScope> Scopes =>
	[
		new ApplianceScope(Calibration.ApplianceId),
		new ApplianceSlotGroupScope(Calibration.ApplianceId, Calibration.SlotGroupId)
	];

	public ISerialization GetSerialization() => new ApplianceSlotGroupCalibrationRequestedEventSerialization {
		Calibration = Calibration.SerializeToByteArray()
	};
}

public class ApplianceSlotGroupCalibrationRequestedEventSerialization : ISerialization<ApplianceSlotGroupCalibrationRequestedEvent> {
	public required byte[] Calibration { get; init; }

	/// <summary>
	/// Deserializes the calibration bytes and passes the result to the primary constructor, which
	/// sets the required Calibration.
	/// </summary>
	public ISerializableData Deserialize() => new ApplianceSlotGroupCalibrationRequestedEvent(Calibration.Deserialize<ApplianceSlotGroupCalibration>());
}
