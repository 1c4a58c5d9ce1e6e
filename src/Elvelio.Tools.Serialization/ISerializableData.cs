/*
 * Declares a data object and its serialized form, each converting into the other.
 */
#nullable disable
namespace Elvelio.Tools.Serialization;

public interface ISerializableData
{
    ISerialization GetSerialization();
}

public interface ISerialization
{
    ISerializableData Deserialize();
}
