/*
 * Observation whose value and target are sequences of serializable items. GetSerialization encodes
 * each sequence into a byte[][] with SerializeToByteArray, and Deserialize turns each byte[][]
 * back into a sequence of TValue with Deserialize<TValue>.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Status;

public class
    EnumerableAttributeObservation<TValue> : AttributeObservation<IEnumerable<TValue>>
    where TValue : ISerializableData
{
    public EnumerableAttributeObservation()
    {
    }

    [SetsRequiredMembers]
    public EnumerableAttributeObservation(IEnumerable<TValue> value, IEnumerable<TValue> target) : base(value, target)
    {
    }


    public override ISerialization GetSerialization()
    {
        return new EnumerableAttributeObservationSerialization<TValue>
        {
            Value = Value.SerializeToByteArray(),
            Target = Target.SerializeToByteArray()
        };
    }
}

public class
    EnumerableAttributeObservationSerialization<TValue> : AttributeObservationSerialization<EnumerableAttributeObservation<TValue>,
        byte[][]>
    where TValue : ISerializableData
{
    public override ISerializableData Deserialize()
    {
        return new EnumerableAttributeObservation<TValue>()
        {
            Value = Value.Deserialize<TValue>(),
            Target = Target.Deserialize<TValue>()
        };
    }
}
