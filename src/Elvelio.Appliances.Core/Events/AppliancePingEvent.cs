/*
 * Carries an appliance as a ping event, namespaced by the appliance id but scoped to the
 * appliance's customer. The serialization form holds the appliance as bytes, and Deserialize
 * rebuilds the event from them.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

public class AppliancePingEvent() : INamespacedEvent, IScopedEvent {
	/// <summary>
	/// The parameterless primary constructor needs an initializer for Appliance, while this one
	/// sets it itself.
	/// </summary>
	[SetsRequiredMembers]
	public AppliancePingEvent(Appliance appliance) : this() {
		Appliance = appliance;
	}

	public required Appliance Appliance { get; init; }

	public IEnumerable<ILiveEventScope> Scopes => [new CustomerScope(Appliance.CustomerId)];

	public string Namespace => Appliance.Id.ToString();

	public ISerialization GetSerialization() => new AppliancePingEventSerialization {
		Appliance = Appliance.SerializeToByteArray()
	};
}

public class AppliancePingEventSerialization : ISerialization<AppliancePingEvent> {
	public required byte[] Appliance { get; init; }

	public ISerializableData Deserialize() => new AppliancePingEvent(Appliance.Deserialize<Appliance>());
}
