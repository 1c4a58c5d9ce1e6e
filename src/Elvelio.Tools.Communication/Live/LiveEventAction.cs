using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;

namespace Elvelio.Tools.Communication.Live;

/// <summary>
///     A live event action, consisting of a method, describing what type of events this action relates to and an optional
///     payload, containing serialized data.
/// </summary>
public class LiveEventAction : SelfSerializableData, ILiveEventAction

{
    /// <summary>
    ///     Creates an empty live event action object.
    /// </summary>
    public LiveEventAction() { }

    /// <summary>
    ///     Creates a live event action with the given method and payload.
    /// </summary>
    /// <param name="method">The method of the event action.</param>
    /// <param name="payload">The serialized payload of the event action.</param>
    [SetsRequiredMembers]
    private LiveEventAction(string method, string payload)
    {
        // Both public constructors end here. They differ only in which object is serialized into
        // Payload.
        Method = method;
        Payload = payload;
    }

    /// <summary>
    ///     Creates a live event action with the given event type.
    /// </summary>
    /// <param name="actionObject">The event type.</param>
    [SetsRequiredMembers]
    public LiveEventAction(IEvent actionObject) : this(GetMethod(actionObject), GetPayload(actionObject)) { }

    /// <summary>
    ///     Creates a live event action with the given event type and serializes the payload.
    /// </summary>
    /// <param name="actionObject">The event type.</param>
    /// <param name="payloadObject">The payload of the live event action.</param>
    [SetsRequiredMembers]
    public LiveEventAction(IEvent actionObject, object payloadObject) : this(GetMethod(actionObject), GetPayload(payloadObject)) { }

    /// <inheritdoc/>
    public required string Method { get; init; }
    /// <inheritdoc/>
    public required string Payload { get; init; }


    /// <summary>
    /// Method is the runtime type's short name, without its namespace. An event of type
    /// Shop.Orders.OrderPlaced yields "OrderPlaced", and a generic type yields a name such as
    /// "Envelope`1". Same-named types in different namespaces therefore share a Method, and
    /// renaming an event class changes what receivers see.
    /// </summary>
    private static string GetMethod(object actionObject)
    {
        return actionObject.GetType().Name;
    }

    /// <summary>
    /// Payload is JSON from LiveEventSerializer. The single-argument constructor serializes the
    /// event itself. The two-argument one uses the event only for its name and serializes
    /// payloadObject instead.
    /// </summary>
    private static string GetPayload(object actionObject)
    {
        return LiveEventSerializer.Serialize(actionObject);
    }
}

/// <summary>
///     Extensions for the <see cref="LiveEventAction"/> class.
/// </summary>
public static class LiveEventExtensions
{
    /// <summary>
    ///     Casts an object to a live event action.
    /// </summary>
    /// <param name="event">The object to cast.</param>
    /// <returns>A <see cref="LiveEventAction"/> object.</returns>
    public static ILiveEventAction AsAction(this IEvent @event)
    {
        return new LiveEventAction(@event);
    }

    /// <summary>
    ///     Casts an object to a live event action, including serializing the payload.
    /// </summary>
    /// <param name="event">The object to cast.</param>
    /// <param name="payload">The payload object.</param>
    /// <returns>A <see cref="LiveEventAction"/> object.</returns>
    public static ILiveEventAction AsAction(this IEvent @event, object payload)
    {
        return new LiveEventAction(@event, payload);
    }
}

/// <summary>
///     Interface for a live event action.
/// </summary>
public interface ILiveEventAction : ISerializableData
{
    /// <summary>
    ///     The event type of the event action.
    /// </summary>
    string Method { get; }

    /// <summary>
    ///     The serialized payload of the event action.
    /// </summary>
    string Payload { get; }
}
