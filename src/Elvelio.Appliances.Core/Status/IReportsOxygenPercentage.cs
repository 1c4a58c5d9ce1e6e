/*
 * Implemented by status types that report an observed oxygen percentage.
 */
namespace Elvelio.Appliances.Core.Status
{
    public interface IReportsOxygenPercentage
    {
        DecimalAttributeObservation OxygenPercentage { get; }
    }
}
