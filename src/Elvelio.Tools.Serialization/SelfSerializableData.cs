/*
 * Serves as a base for data types that are their own serialized form, so both conversions return
 * the same instance.
 */
namespace Elvelio.Tools.Serialization;

public abstract class SelfSerializableData : ISerializableData, ISerialization
{
    public ISerialization GetSerialization()
    {
        return this;
    }

    public ISerializableData Deserialize()
    {
        return this;
    }
}
