using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;

namespace Elvelio.Tools.Communication.Live;

/// <summary>
///     A live event, containing an action and a set of scopes, that can be sent to a live event service and be subscribed
///     to by clients.
/// </summary>
public class LiveEvent : IScopedEvent
{
    /// <summary>
    ///     Creates an empty live event.
    /// </summary>
    public LiveEvent() { }

    /// <summary>
    ///     Creates a live event with the given action and scopes.
    /// </summary>
    /// <param name="action">The event action.</param>
    /// <param name="scopes">The intended scopes of the event.</param>
    [SetsRequiredMembers]
    public LiveEvent(ILiveEventAction action, params ILiveEventScope[] scopes) : this(action, scopes.AsEnumerable()) { }

    /// <summary>
    ///     Creates a live event with the given action and scopes.
    /// </summary>
    /// <param name="action">The event action.</param>
    /// <param name="scopes">The intended scopes of the event.</param>
    [SetsRequiredMembers]
    public LiveEvent(ILiveEventAction action, IEnumerable<ILiveEventScope> scopes)
    {
        Action = action;
        // The sequence is kept as passed, not copied. A lazy or later-changed source is only
        // enumerated when GetSerialization runs.
        Scopes = scopes;
    }

    /// <summary>
    ///     The subject of this event, describing the object that this event is about.
    /// </summary>
    public required ILiveEventAction Action { get; init; }

    /// <summary>
    ///     The scopes the event should be described to.
    /// </summary>
    public required IEnumerable<ILiveEventScope> Scopes { get; init; }

    /// <inheritdoc />
    public ISerialization GetSerialization()
    {
        // Action and Scopes are serialized independently, with one byte array per scope.
        // LiveEventSerialization.Deserialize reads these same two fields, so both sides must
        // change together.
        return new LiveEventSerialization
               {
                   Action = Action.SerializeToByteArray(),
                   Scopes = Scopes.SerializeToByteArray()
               };
    }
}

/// <summary>
///     Serialization class for a <see cref="LiveEvent" />.
/// </summary>
public class LiveEventSerialization : ISerialization<LiveEvent>
{
    /// <summary>
    ///     The serialized action in this serialization.
    /// </summary>
    public required byte[] Action { get; init; }

    /// <summary>
    ///     The serialized intended scopes of the event.
    /// </summary>
    public required byte[][] Scopes { get; init; }

    /// <inheritdoc />
    public ISerializableData Deserialize()
    {
        // The object initializer sets both required members without the constructor, and the
        // values come back typed as the interfaces.
        return new LiveEvent
               {
                   Action = Action.Deserialize<ILiveEventAction>(),
                   Scopes = Scopes.Deserialize<ILiveEventScope>()
               };
    }
}
