/*
 * Reports a newly created appliance status. Unlike most of these events, it implements only
 * IScopedEvent and ISerializableData, with no IEvent and no namespace, so it is delivered through
 * live scopes alone. The status travels as bytes.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceStatusUpdateCreatedEvent() : IScopedEvent, ISerializableData {
    [SetsRequiredMembers]
    public ApplianceStatusUpdateCreatedEvent(ApplianceStatus status)
        : this() => Status = status;

    public required ApplianceStatus Status { get; init; }

    /// <summary>
    /// The single scope is keyed by Status.Id, which is passed where an appliance id is expected.
    /// </summary>
    public IEnumerable<ILiveEventScope> Scopes => [
        new ApplianceScope(Status.Id)
    ];

    public ISerialization GetSerialization()
        => new ApplianceStatusUpdateCreatedEventSerialization() {
            Status = Status.SerializeToByteArray()
        };
}

public class ApplianceStatusUpdateCreatedEventSerialization : ISerialization<ApplianceStatusUpdateCreatedEvent> {
    public required byte[] Status { get; init; }

    /// <summary>
    /// Rebuilds the event through the parameterless constructor, with the required Status set in
    /// the initializer.
    /// </summary>
    public ISerializableData Deserialize()
        => new ApplianceStatusUpdateCreatedEvent() {
            Status = Status.Deserialize<ApplianceStatus>()
        };
}
