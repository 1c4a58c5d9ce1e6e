/*
 * Turns IIdentityFactoryParameters into a ClaimsIdentity, writing one claim per field and one per
 * role under the ApplicationClaimTypes keys.
 */
using System.Security.Claims;
using System.Security.Principal;

namespace Elvelio.Tools.Application.Identity;

public class IdentityFactory : IIdentityFactory
{
    public IIdentity Build(IIdentityFactoryParameters parameter)
    {
        // With no authentication type, IsAuthenticated is false on this identity.
        var claimsIdentity = new ClaimsIdentity();

        // The default Guid format is what Guid.Parse in IdentifiedSession reads back.
        claimsIdentity.AddClaim(new Claim(ApplicationClaimTypes.Subject, parameter.Id.ToString()));
        // The Claim constructor throws ArgumentNullException when Email or Name is null.
        claimsIdentity.AddClaim(new Claim(ApplicationClaimTypes.Email, parameter.Email));
        claimsIdentity.AddClaim(new Claim(ApplicationClaimTypes.Name, parameter.Name));

        claimsIdentity.AddClaim(new Claim(ApplicationClaimTypes.ProfileId, parameter.UserProfileId.ToString()));
        claimsIdentity.AddClaim(new Claim(ApplicationClaimTypes.HostCustomer, parameter.HostCustomerId.ToString()));
        claimsIdentity.AddClaim(new Claim(ApplicationClaimTypes.ScopeCustomer, parameter.ScopeCustomerId.ToString()));

        //Add roles claim
        foreach (var role in parameter.Roles)
            claimsIdentity.AddClaim(new Claim(ApplicationClaimTypes.Role, role));

        return claimsIdentity;
    }
}
