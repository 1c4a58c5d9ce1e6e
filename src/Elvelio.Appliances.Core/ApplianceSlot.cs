/*
 * Defines a slot entity, tied to an appliance and to a slot group at a position Index, together
 * with its serialization form. GetSerialization and Deserialize copy all four fields one to one,
 * and each call makes a new object; Index gets no range check in either direction.
 */
using Elvelio.Tools.Generics.Domain;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core;

public class ApplianceSlot : IEntity
{
    public required Guid Id { get; init; }

    public required Guid ApplianceId { get; init; }

    public required Guid SlotGroupId { get; init; }

    public required int Index { get; init; }

    public ISerialization GetSerialization()
    {
        return new ApplianceSlotSerialization
        {
            Id = this.Id,
            ApplianceId = this.ApplianceId,
            SlotGroupId = this.SlotGroupId,
            Index = this.Index
        };
    }
}

public class ApplianceSlotSerialization : ISerialization<ApplianceSlot>
{
    public required Guid Id { get; init; }

    public required Guid ApplianceId { get; init; }

    public required Guid SlotGroupId { get; init; }

    public required int Index { get; init; }

    /// <summary>
    /// A new required property on ApplianceSlot stops this initializer compiling until it is copied
    /// here and in GetSerialization.
    /// </summary>
    public ISerializableData Deserialize()
    {
        return new ApplianceSlot
        {
            Id = this.Id,
            ApplianceId = this.ApplianceId,
            SlotGroupId = this.SlotGroupId,
            Index = this.Index
        };
    }
}
