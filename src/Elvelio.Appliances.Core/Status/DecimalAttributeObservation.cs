/*
 * Observation with a nullable decimal value and target, so either side may be absent; its
 * serialization copies both decimals directly instead of encoding them to bytes.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Status;

public class DecimalAttributeObservation : AttributeObservation<decimal?>
{
    public DecimalAttributeObservation()
    {
    }

    [SetsRequiredMembers]
    public DecimalAttributeObservation(decimal? value, decimal? target) : base(value, target)
    {
    }

    public override ISerialization GetSerialization()
    {
        return new DecimalAttributeObservationSerialization
        {
            Value = this.Value,
            Target = this.Target
        };
    }
}

public class DecimalAttributeObservationSerialization : AttributeObservationSerialization<DecimalAttributeObservation, decimal?>
{
    /// <summary>
    /// The initializer sets both required members, so the parameterless constructor is enough here.
    /// </summary>
    public override ISerializableData Deserialize()
    {
        return new DecimalAttributeObservation
        {
            Value = this.Value,
            Target = this.Target,
        };
    }
}
