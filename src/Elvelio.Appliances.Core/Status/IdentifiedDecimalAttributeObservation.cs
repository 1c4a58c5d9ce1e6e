/*
 * Decimal observation tagged with a Guid, used for the individual temperatures list; its
 * serialization carries the Id alongside the value and target.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Status;

public class IdentifiedDecimalAttributeObservation : DecimalAttributeObservation
{
    public IdentifiedDecimalAttributeObservation()
    {
    }

    [SetsRequiredMembers]
    public IdentifiedDecimalAttributeObservation(Guid id, decimal? value, decimal? target) : base(value, target)
    {
        this.Id = id;
    }
    
    public required Guid Id { get; init; }

    /// <summary>
    /// Overrides the base so the Id is included; the base method would build a
    /// DecimalAttributeObservationSerialization, and the Id would be lost on a round trip.
    /// </summary>
    public override ISerialization GetSerialization()
    {
        return new IdentifiedDecimalAttributeObservationSerialization
        {
            Id = this.Id,
            Value = this.Value,
            Target = this.Target
        };
    }
}

public class IdentifiedDecimalAttributeObservationSerialization : AttributeObservationSerialization<IdentifiedDecimalAttributeObservation, decimal?>
{
    public required Guid Id { get; init; }
    
    public override ISerializableData Deserialize()
    {
        return new IdentifiedDecimalAttributeObservation
        {
            Id = this.Id,
            Value = this.Value,
            Target = this.Target,
        };
    }
}
