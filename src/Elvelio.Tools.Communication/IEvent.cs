using Elvelio.Tools.Serialization;

namespace Elvelio.Tools.Communication;

/// <summary>
///     An event that can be serialized and sent between services.
/// </summary>
public interface IEvent : ISerializableData
{
}
