/*
 * Holds one numbered group of slots on an appliance and converts it to and from a serialization
 * object that copies all seven properties one to one. GetSerialization builds an
 * ApplianceSlotGroupSerialization, and its Deserialize builds a new ApplianceSlotGroup, so a round
 * trip gives equal values in a new instance.
 */
using Elvelio.Tools.Generics.Domain;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core;

public class ApplianceSlotGroup : IEntity
{
    /// <summary>
    /// Upper bound for slot counts; SlotCount is nullable, so a group may also carry no count at
    /// all.
    /// </summary>
    public const int MaximumSlotCount = 10;

    public required Guid Id { get; init; }

    public required Guid ApplianceId { get; init; }

    public required int Index { get; init; }

    public required string Label { get; init; }

    public required int? SlotCount { get; init; }

    public required DateTime CreatedAt { get; init; }

    public required DateTime UpdatedAt { get; init; }

    public ISerialization GetSerialization()
    {
        return new ApplianceSlotGroupSerialization
        {
            Id = this.Id,
            ApplianceId = this.ApplianceId,
            Label = this.Label,
            Index = this.Index,
            SlotCount = this.SlotCount,
            CreatedAt = this.CreatedAt,
            UpdatedAt = this.UpdatedAt
        };
    }
}

public class ApplianceSlotGroupSerialization : ISerialization<ApplianceSlotGroup>
{
    public required Guid Id { get; init; }

    public required Guid ApplianceId { get; init; }

    public required string Label { get; init; }

    public required int Index { get; init; }

    public required int? SlotCount { get; init; }

    public required DateTime CreatedAt { get; init; }

    public required DateTime UpdatedAt { get; init; }

    public ISerializableData Deserialize()
    {
        // Every property is required, so a property added to the entity fails to compile until it
        // is mapped here.
        return new ApplianceSlotGroup
        {
            Id = this.Id,
            ApplianceId = this.ApplianceId,
            Label = this.Label,
            Index = this.Index,
            SlotCount = this.SlotCount,
            CreatedAt = this.CreatedAt,
            UpdatedAt = this.UpdatedAt
        };
    }
}
