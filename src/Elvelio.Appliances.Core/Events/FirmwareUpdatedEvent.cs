/*
 * Announces an update to a firmware. It is published to the global scope with no namespace, and
 * the firmware travels as a byte array that Deserialize converts back into Firmware.
 */
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Events;

public class FirmwareUpdatedEvent : IScopedEvent, ISerializableData {
    [SetsRequiredMembers]
    public FirmwareUpdatedEvent(Firmware firmware) => Firmware = firmware;

    public required Firmware Firmware { get; init; }

    /// <summary>
    /// A single GlobalScope, built again on each access.
    /// </summary>
    public IEnumerable<ILiveEventScope> Scopes => [
        new GlobalScope()
    ];

    public ISerialization GetSerialization()
        => new FirmwareUpdatedEventSerialization() {
            Firmware = Firmware.SerializeToByteArray()
        };
}

public class FirmwareUpdatedEventSerialization : ISerialization<FirmwareUpdatedEvent> {
    public required byte[] Firmware { get; init; }

    /// <summary>
    /// The constructor sets the required Firmware, so no initializer is needed.
    /// </summary>
    public ISerializableData Deserialize()
        => new FirmwareUpdatedEvent(Firmware.Deserialize<Firmware>());
}
