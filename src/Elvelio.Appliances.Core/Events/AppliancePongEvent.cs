/*
 * Carries an appliance as a pong event scoped to its customer and without a namespace. It converts
 * to and from a form that holds the appliance as a byte array.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

public class AppliancePongEvent() : IScopedEvent {
	[SetsRequiredMembers]
	public AppliancePongEvent(Appliance appliance) : this() {
		Appliance = appliance;
	}

	public required Appliance Appliance { get; init; }

	public IEnumerable<ILiveEventScope> Scopes => [new CustomerScope(Appliance.CustomerId)];

	public ISerialization GetSerialization() => new AppliancePongEventSerialization {
		Appliance = Appliance.SerializeToByteArray()
	};
}

public class AppliancePongEventSerialization : ISerialization<AppliancePongEvent> {
	public required byte[] Appliance { get; init; }

	/// <summary>
	/// Goes through the SetsRequiredMembers constructor, so Appliance is set without an
	/// initializer.
	/// </summary>
	public ISerializableData Deserialize() => new AppliancePongEvent(Appliance.Deserialize<Appliance>());
}
