using Elvelio.Tools.Serialization;

namespace Elvelio.Tools.Communication.Live;

/// <summary>
///     A scoped event, which is a described event with a set of scopes, which a client can subscribe to.
/// </summary>
public interface IScopedEvent : IEvent, ISerializableData
{
    /// <summary>
    ///     The scopes the event should be described to.
    /// </summary>
    IEnumerable<ILiveEventScope> Scopes { get; }
}
