/*
 * Wraps a principal and reads the identity values back from the claims written by IdentityFactory.
 */
using System.Security.Claims;
using System.Security.Principal;

namespace Elvelio.Tools.Application.Identity;

public class IdentifiedSession(IPrincipal principal) : ClaimsPrincipal(principal), IIdentifiedSession
{
    public string Name => ReadAsString(ApplicationClaimTypes.Name);
    public string Email => ReadAsString(ApplicationClaimTypes.Email);
    public Guid Id => ReadAsGuid(ApplicationClaimTypes.Subject);
    public Guid ProfileId => ReadAsGuid(ApplicationClaimTypes.ProfileId);
    public Guid HostCustomerId => ReadAsGuid(ApplicationClaimTypes.HostCustomer);
    public Guid ScopeCustomerId => ReadAsGuid(ApplicationClaimTypes.ScopeCustomer);

    /// <summary>
    /// Throws FormatException when the claim value is not a GUID.
    /// </summary>
    private Guid ReadAsGuid(string claimName) => Guid.Parse(ReadAsString(claimName));

    /// <summary>
    /// Every property goes through here, so a missing claim throws instead of returning null or
    /// empty.
    /// </summary>
    private string ReadAsString(string claimName)
    {
        var claim = FindFirst(claimName);

        if (claim == null)
            throw new Exception($"Claim {claimName} not found");

        return claim.Value;
    }
}
