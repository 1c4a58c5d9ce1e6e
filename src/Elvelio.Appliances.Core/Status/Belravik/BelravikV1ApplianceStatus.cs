/*
 * Concrete Belravik V1 status and its storage form. GetSerialization copies the scalar status
 * fields as they are and turns each observation into a byte array with SerializeToByteArray, one
 * array for each entry of IndividualTemperatures. Deserialize reverses this, decoding each array
 * back into its observation type. The two classes must list the same fields, or a round trip loses
 * data.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core.Status.Belravik;

public class BelravikV1ApplianceStatus : BasicBelravikFamilyApplianceStatus
{
    public override ISerialization GetSerialization()
    {
        return new BelravikV1ApplianceStatusSerialization()
        {
            Id = this.Id,
            Power = this.Power,
            CreatedAt = this.CreatedAt,
            Timestamp = this.Timestamp,
            CustomerId = this.CustomerId,
            NextUpdateExpectedAt = this.NextUpdateExpectedAt,
            Temperature = this.Temperature.SerializeToByteArray(),
            IndividualTemperatures = this.IndividualTemperatures.Select(observation => observation.SerializeToByteArray()).ToList(),
            OxygenPercentage = this.OxygenPercentage.SerializeToByteArray(),
            CarbonDioxidePercentage = this.CarbonDioxidePercentage.SerializeToByteArray()
        };
    }
}

public class BelravikV1ApplianceStatusSerialization : ISerialization<BelravikV1ApplianceStatus>
{
    public required Guid Id { get; init; }
    
    public required Guid CustomerId { get; init; }

    public required AppliancePowerStatus Power { get; init; }
    
    public required DateTime NextUpdateExpectedAt { get; init; }
    
    public required DateTime CreatedAt { get; init; }
    
    public required DateTime Timestamp { get; init; }

    public required byte[] Temperature { get; init; }

    public required IList<byte[]> IndividualTemperatures { get; init; }

    public required byte[] OxygenPercentage { get; init; }

    public required byte[] CarbonDioxidePercentage { get; init; }


    public ISerializableData Deserialize()
    {
        return new BelravikV1ApplianceStatus()
        {
            Id = this.Id,
            Power = this.Power,
            CreatedAt = this.CreatedAt,
            Timestamp = this.Timestamp,
            CustomerId = this.CustomerId,
            NextUpdateExpectedAt = this.NextUpdateExpectedAt,
            Temperature = this.Temperature.Deserialize<DecimalAttributeObservation>(),
            IndividualTemperatures =
                this.IndividualTemperatures?.Select(bytes => bytes.Deserialize<IdentifiedDecimalAttributeObservation>()).ToList()
                ?? [],
            OxygenPercentage = this.OxygenPercentage.Deserialize<DecimalAttributeObservation>(),
            CarbonDioxidePercentage = this.CarbonDioxidePercentage.Deserialize<DecimalAttributeObservation>(),
            
        };
    }
}
