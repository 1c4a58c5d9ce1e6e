/*
 * Ties a serialization form to the serializable type it restores, adding no members beyond
 * ISerialization.
 */
namespace Elvelio.Tools.Serialization;

public interface ISerialization<TSerializableType> : ISerialization
    where TSerializableType : ISerializableData
{
}
