/*
 * Announces that the calibration of one slot group on an appliance has changed. The event is
 * namespaced by the appliance id and is sent to two live scopes: the whole appliance and that
 * single slot group. For transport, the calibration is flattened to bytes with
 * SerializeToByteArray. The serialization form's Deserialize turns those bytes back into a
 * calibration and passes it to the constructor.
 */
using Elvelio.Appliances.Core.Calibration;
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceSlotGroupCalibrationUpdatedEvent : IEvent, INamespacedEvent, ISerializableData, IScopedEvent {
    [SetsRequiredMembers]
    public ApplianceSlotGroupCalibrationUpdatedEvent(ApplianceSlotGroupCalibration calibration)
        => Calibration = calibration;

    public required ApplianceSlotGroupCalibration Calibration { get; init; }

    public string Namespace => Calibration.ApplianceId.ToString();

    /// <summary>
    /// The getter builds a new two-element collection on every access. The slot-group scope takes
    /// the appliance id as well as the slot group id.
    /// </summary>
    public IEnumerable<ILiveEventScope> Scopes =>
    [
        new ApplianceScope(Calibration.ApplianceId),
        new ApplianceSlotGroupScope(Calibration.ApplianceId, Calibration.SlotGroupId)
    ];

    public ISerialization GetSerialization()
        => new ApplianceSlotGroupCalibrationUpdatedEventSerialization() {
            Calibration = Calibration.SerializeToByteArray()
        };
}

public class ApplianceSlotGroupCalibrationUpdatedEventSerialization : ISerialization<ApplianceSlotGroupCalibrationUpdatedEvent> {
    public required byte[] Calibration { get; init; }

    /// <summary>
    /// If the bytes do not deserialize to an ApplianceSlotGroupCalibration, the event is never
    /// constructed.
    /// </summary>
    public ISerializableData Deserialize()
        => new ApplianceSlotGroupCalibrationUpdatedEvent(Calibration.Deserialize<ApplianceSlotGroupCalibration>());
}
