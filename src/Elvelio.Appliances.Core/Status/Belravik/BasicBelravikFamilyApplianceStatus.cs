/*
 * Status shape shared by Belravik-family appliances: an overall temperature, a list of identified
 * individual temperatures, and oxygen and carbon dioxide percentages, each an observed value with
 * a target.
 */
namespace Elvelio.Appliances.Core.Status.Belravik;

public abstract class BasicBelravikFamilyApplianceStatus : ApplianceStatus, IBasicBelravikFamilyApplianceStatus
{
    public required DecimalAttributeObservation Temperature { get; init; }

    public required IReadOnlyList<IdentifiedDecimalAttributeObservation> IndividualTemperatures { get; init; }

    public required DecimalAttributeObservation OxygenPercentage { get; init; }

    public required DecimalAttributeObservation CarbonDioxidePercentage { get; init; }
}
