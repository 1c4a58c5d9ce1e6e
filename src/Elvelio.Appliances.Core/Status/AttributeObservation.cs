/*
 * Generic base that pairs a measured value with its target, plus a matching base for serialization
 * objects that carry the same pair and rebuild the observation in Deserialize.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Status;

public abstract class AttributeObservation<TValue> : ISerializableData
{
    [SetsRequiredMembers]
    protected AttributeObservation(TValue value, TValue target)
    {
        this.Value = value;
        this.Target = target;
    }

    /// <summary>
    /// Leaves Value and Target to an object initializer, as the subclasses' Deserialize methods do.
    /// </summary>
    protected AttributeObservation()
    {
    }

    public required TValue Value { get; init; }

    public required TValue Target { get; init; }

    public abstract ISerialization GetSerialization();
}

public abstract class AttributeObservationSerialization<TObservation, TValue> : ISerialization<TObservation>
    where TObservation : ISerializableData
{
    public required TValue Value { get; init; }

    public required TValue Target { get; init; }


    public abstract ISerializableData Deserialize();
}
