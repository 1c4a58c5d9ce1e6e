namespace Elvelio.Appliances.Core;

/// <summary>
/// The parameters the platform hands to an appliance that identified itself with its key.
/// </summary>
public class ApplianceIntegrationParameters
{
}
