/*
 * Groups the temperature, oxygen and carbon dioxide reporting interfaces into one status contract.
 */
namespace Elvelio.Appliances.Core.Status.Belravik
{
    public interface IBasicBelravikFamilyApplianceStatus
        : IReportsTemperature, IReportsOxygenPercentage, IReportsCarbonDioxidePercentage
    {
    }
}
