using Elvelio.Authentication.Adapter;
using Elvelio.Tools.Application.Adapter.Identity;
using Elvelio.Tools.Generics.Patterns.Building;

namespace Elvelio.Authentication.Configuration.Adapter;

internal class AdapterAuthenticationProviderFactory(
    IAuthenticationParametersFactory authenticationParametersFactory,
    IAuthenticationScopeFactory authenticationScopeFactory,
    AuthenticationAdapter authenticationAdapter) : IAuthenticationProviderFactory
{
    public IAuthenticationProvider Build(IAuthenticationScope parameter)
    {
        return new AdapterAuthenticationProvider(authenticationParametersFactory, authenticationScopeFactory,
            authenticationAdapter);
    }
}
