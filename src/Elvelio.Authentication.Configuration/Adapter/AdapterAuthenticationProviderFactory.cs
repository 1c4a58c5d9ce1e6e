/*
 * Creates providers that share the factory's credential factory, scope factory and authentication
 * adapter.
 */
using Elvelio.Authentication.Adapter;
using Elvelio.Tools.Application.Adapter.Identity;

namespace Elvelio.Authentication.Configuration.Adapter;

internal class AdapterAuthenticationProviderFactory(
    IAuthenticationParametersFactory authenticationParametersFactory,
    IAuthenticationScopeFactory authenticationScopeFactory,
    AuthenticationAdapter authenticationAdapter) : IAuthenticationProviderFactory
{
    /// <summary>
    /// A new provider is built on each call; its scope comes from the injected scope factory when
    /// Get runs.
    /// </summary>
    public IAuthenticationProvider Build(IAuthenticationScope parameter)
    {
        return new AdapterAuthenticationProvider(authenticationParametersFactory, authenticationScopeFactory,
            authenticationAdapter);
    }
}
