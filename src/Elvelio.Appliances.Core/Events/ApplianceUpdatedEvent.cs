/*
 * Reports a change to an appliance. It is delivered live only to the customer scope of the
 * appliance's CustomerId, and is namespaced by the appliance's own Id. The appliance is serialized
 * to bytes and restored through an initializer on the parameterless constructor.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

public class ApplianceUpdatedEvent() : IScopedEvent, ISerializableData, INamespacedEvent {
    [SetsRequiredMembers]
    public ApplianceUpdatedEvent(Appliance appliance)
        : this() => Appliance = appliance;

    public required Appliance Appliance { get; init; }

    /// <summary>
    /// There is no appliance scope here, only the customer scope built from Appliance.CustomerId.
    /// </summary>
    public IEnumerable<ILiveEventScope> Scopes => [
        new CustomerScope(Appliance.CustomerId)
    ];

    /// <summary>
    /// Unlike the slot events, the namespace comes from the appliance's Id property.
    /// </summary>
    public string Namespace => Appliance.Id.ToString();

    public ISerialization GetSerialization()
        => new ApplianceUpdatedEventSerialization() {
            Appliance = Appliance.SerializeToByteArray()
        };
}

public class ApplianceUpdatedEventSerialization : ISerialization<ApplianceUpdatedEvent> {
    public required byte[] Appliance { get; init; }

    public ISerializableData Deserialize()
        => new ApplianceUpdatedEvent() {
            Appliance = Appliance.Deserialize<Appliance>()
        };
}
