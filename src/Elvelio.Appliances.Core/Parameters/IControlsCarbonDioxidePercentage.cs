namespace Elvelio.Appliances.Core.Parameters
{
    /// <summary>
    /// Exposes only a getter; implementers decide how and when it is set.
    /// </summary>
    public interface IControlsCarbonDioxidePercentage
    {
        /// <summary>
        /// Carbon dioxide percentage.
        /// </summary>
        decimal CarbonDioxidePercentage { get; }
    }
}
