/*
 * Announces a newly created firmware. It is published to the global scope, so it is not limited to
 * a customer or an appliance, and it is not namespaced. The firmware is carried as bytes.
 */
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Events;

public class FirmwareCreatedEvent : IScopedEvent, ISerializableData {
    [SetsRequiredMembers]
    public FirmwareCreatedEvent(Firmware firmware) => Firmware = firmware;

    public required Firmware Firmware { get; init; }

    /// <summary>
    /// A single GlobalScope, which takes no ids.
    /// </summary>
    public IEnumerable<ILiveEventScope> Scopes => [
        new GlobalScope()
    ];

    public ISerialization GetSerialization()
        => new FirmwareCreatedEventSerialization() {
            Firmware = Firmware.SerializeToByteArray()
        };
}

public class FirmwareCreatedEventSerialization : ISerialization<FirmwareCreatedEvent> {
    public required byte[] Firmware { get; init; }

    /// <summary>
    /// Deserializes the bytes to Firmware and passes it to the SetsRequiredMembers constructor.
    /// </summary>
    public ISerializableData Deserialize()
        => new FirmwareCreatedEvent(Firmware.Deserialize<Firmware>());
}
