/*
 * Builds authentication parameters from a shared RuntimeAuthenticationParameters object. It copies
 * the current UserName and Password on each Build call, so credentials set later through
 * SetCredentials are used by later builds.
 */
namespace Elvelio.Tools.Application.Adapter.Identity;

public class AuthenticationParametersFromRuntimeFactory : IAuthenticationParametersFactory
{
    private readonly RuntimeAuthenticationParameters runtimeAuthenticationParameters;

    public AuthenticationParametersFromRuntimeFactory(RuntimeAuthenticationParameters runtimeAuthenticationParameters)
    {
        this.runtimeAuthenticationParameters = runtimeAuthenticationParameters;
    }

    public Task<AuthenticationParameters> Build()
    {
        return Task.FromResult(
            new AuthenticationParameters(runtimeAuthenticationParameters.UserName, runtimeAuthenticationParameters.Password));
    }
}
