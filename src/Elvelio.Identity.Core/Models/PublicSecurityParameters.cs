namespace Elvelio.Identity.Core.Models;

/// <summary>
/// The identity service's public security parameters.
/// </summary>
public class PublicSecurityParameters
{
}
