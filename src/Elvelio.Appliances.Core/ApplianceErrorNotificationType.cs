/*
 * The two kinds an appliance error notification can take: observation or normalization.
 */
namespace Elvelio.Appliances.Core
{
    public enum ApplianceErrorNotificationType
    {
        Observation,
        Normalization
    }
}
