/*
 * Gets an access token by sending credentials and a scope to the authentication adapter.
 */
using Elvelio.Authentication.Adapter;
using Elvelio.Authentication.Adapter.Data;
using Elvelio.Tools.Application.Adapter.Identity;

namespace Elvelio.Authentication.Configuration.Adapter;

internal class AdapterAuthenticationProvider(
    IAuthenticationParametersFactory authenticationParametersFactory,
    IAuthenticationScopeFactory authenticationScopeFactory,
    AuthenticationAdapter authenticationAdapter) : IAuthenticationProvider
{
    /// <summary>
    /// Each call builds a fresh scope and credentials and authenticates again; only the access
    /// token from the response is kept.
    /// </summary>
    public async Task<Elvelio.Tools.Application.Adapter.Identity.Authentication> Get()
    {
        IAuthenticationScope authenticationScope = authenticationScopeFactory.Build();
        AuthenticateRequest authenticateRequest = new(
            await authenticationParametersFactory.Build(),
            authenticationScope);
        AuthenticateResponse response = await authenticationAdapter.Authenticate(authenticateRequest);
        return new Elvelio.Tools.Application.Adapter.Identity.Authentication(response.AccessToken);
    }
}
