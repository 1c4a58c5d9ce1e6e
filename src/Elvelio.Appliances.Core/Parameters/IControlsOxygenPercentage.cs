/*
 * Implemented by parameter types that expose an oxygen percentage as a decimal.
 */
namespace Elvelio.Appliances.Core.Parameters
{
    public interface IControlsOxygenPercentage
    {
        /// <summary>
        /// Oxygen percentage.
        /// </summary>
        decimal OxygenPercentage { get; }
    }
}
