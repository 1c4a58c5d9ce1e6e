/*
 * Status types that report an overall temperature plus individually identified temperature
 * observations.
 */
namespace Elvelio.Appliances.Core.Status
{
    public interface IReportsTemperature
    {
        DecimalAttributeObservation Temperature { get; }
        IReadOnlyList<IdentifiedDecimalAttributeObservation> IndividualTemperatures { get; }
    }
}
