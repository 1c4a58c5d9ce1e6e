namespace Elvelio.Appliances.Core.Parameters
{
    /// <summary>
    /// Getter only; this interface fixes no unit and no allowed range.
    /// </summary>
    public interface IControlsTemperature
    {
        /// <summary>
        /// Target temperature.
        /// </summary>
        decimal Temperature { get; }
    }
}
