/*
 * Wraps updated appliance parameters as an event whose namespace and only live scope both come
 * from the parameters' id. The serialization form holds the parameters as one byte array.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Events;

[method: SetsRequiredMembers]
public class ApplianceParametersUpdatedEvent(ApplianceParameters parameters) : INamespacedEvent, IScopedEvent {
	public required ApplianceParameters Parameters { get; init; } = parameters;

	public string Namespace => Parameters.Id.ToString();

	public IEnumerable<ILiveEventScope> Scopes => [new ApplianceScope(Parameters.Id)];

	public ISerialization GetSerialization() => new ApplianceParametersUpdatedEventSerialization {
		Parameters = Parameters.SerializeToByteArray()
	};
}

public class ApplianceParametersUpdatedEventSerialization : ISerialization<ApplianceParametersUpdatedEvent> {
	public required byte[] Parameters { get; init; }

	/// <summary>
	/// Rebuilds the event through the primary constructor, whose SetsRequiredMembers mark lets the
	/// required Parameters be set without an object initializer.
	/// </summary>
	public ISerializableData Deserialize() => new ApplianceParametersUpdatedEvent(Parameters.Deserialize<ApplianceParameters>());
}
