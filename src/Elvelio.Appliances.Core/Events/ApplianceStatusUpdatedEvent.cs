/*
 * Reports a change to an appliance status. It is published to two live scopes: the owning
 * customer, taken from Status.CustomerId, and the appliance, taken from Status.Id. It has no
 * namespace, and it carries the status as bytes for serialization.
 */
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceStatusUpdatedEvent() : IScopedEvent, ISerializableData {
    [SetsRequiredMembers]
    public ApplianceStatusUpdatedEvent(ApplianceStatus status)
        : this() => Status = status;

    public required ApplianceStatus Status { get; init; }

    /// <summary>
    /// Listeners on the customer scope and on the appliance scope both receive this event. The
    /// appliance scope uses Status.Id.
    /// </summary>
    public IEnumerable<ILiveEventScope> Scopes => [
        new CustomerScope(Status.CustomerId),
        new ApplianceScope(Status.Id)
    ];

    public ISerialization GetSerialization()
        => new ApplianceStatusUpdatedEventSerialization() {
            Status = Status.SerializeToByteArray()
        };
}

public class ApplianceStatusUpdatedEventSerialization : ISerialization<ApplianceStatusUpdatedEvent> {
    public required byte[] Status { get; init; }

    /// <summary>
    /// Uses the parameterless constructor and sets the required Status in the initializer.
    /// </summary>
    public ISerializableData Deserialize()
        => new ApplianceStatusUpdatedEvent() {
            Status = Status.Deserialize<ApplianceStatus>()
        };
}
