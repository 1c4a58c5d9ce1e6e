namespace Elvelio.Tools.Communication;

/// <summary>
///     An event that belongs to a namespace, such as the entity it is about.
/// </summary>
public interface INamespacedEvent : IEvent
{
    /// <summary>
    /// Group the event falls under, kept apart from the event's own data.
    /// </summary>
    string Namespace { get; }
}
