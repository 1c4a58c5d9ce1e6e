/*
 * Groups the temperature, oxygen and carbon dioxide control interfaces into one parameters
 * contract.
 */
namespace Elvelio.Appliances.Core.Parameters.Controls.Controllers
{
    public interface IBasicBelravikFamilyApplianceParameters
        : IControlsTemperature, IControlsOxygenPercentage, IControlsCarbonDioxidePercentage
    {
    }
}
