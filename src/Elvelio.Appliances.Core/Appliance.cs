/*
 * Pairs the appliance entity with a flat serialization form. GetSerialization copies Id,
 * CustomerId and Model into a new ApplianceSerialization, and Deserialize copies the same three
 * values back into a new Appliance, so the pair round-trips every field the entity has.
 */
using Elvelio.Tools.Generics.Domain;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core;

public class Appliance : IEntity
{
    public required Guid Id { get; init; }

    public required Guid CustomerId { get; init; }

    public required ApplianceModelType Model { get; init; }

    public ISerialization GetSerialization()
    {
        return new ApplianceSerialization
        {
            Id = this.Id,
            CustomerId = this.CustomerId,
            Model = this.Model
        };
    }
}

public class ApplianceSerialization : ISerialization<Appliance>
{
    public required Guid Id { get; init; }

    public required Guid CustomerId { get; init; }

    public required ApplianceModelType Model { get; init; }

    /// <summary>
    /// A new required property on Appliance stops this initializer compiling until it is copied
    /// here and in GetSerialization.
    /// </summary>
    public ISerializableData Deserialize()
    {
        return new Appliance
        {
            Id = this.Id,
            CustomerId = this.CustomerId,
            Model = this.Model
        };
    }
}
