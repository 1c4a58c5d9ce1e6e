namespace Elvelio.Tools.Communication;

/// <summary>
///     An event that can also be told through other events.
/// </summary>
public interface IPolymorphicEvent : IEvent
{
    /// <summary>
    /// Other events that can stand for this one, as when it's told in another form.
    /// </summary>
    IEnumerable<IEvent> GetAlternativeForms();
}
