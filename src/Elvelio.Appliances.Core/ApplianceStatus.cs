/*
 * Common base for an appliance status reading, holding identity, power state and timing fields;
 * each subclass supplies its own serialization type through GetSerialization.
 */
using Elvelio.Tools.Generics.Domain;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core;

public abstract class ApplianceStatus : IReadOnlyEntity
{
    public abstract ISerialization GetSerialization();

    public required Guid Id { get; init; }
    
    public required Guid CustomerId { get; init; }

    public required AppliancePowerStatus Power { get; init; }
    
    public required DateTime Timestamp { get; init; }

    public required DateTime NextUpdateExpectedAt { get; init; }
    
    public required DateTime CreatedAt { get; init; }
}
