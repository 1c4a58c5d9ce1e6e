/*
 * Implemented by status types that report an observed carbon dioxide percentage.
 */
namespace Elvelio.Appliances.Core.Status
{
    public interface IReportsCarbonDioxidePercentage
    {
        DecimalAttributeObservation CarbonDioxidePercentage { get; }
    }
}
