/*
 * Builds authentication parameters for a fixed user name. On every Build call it asks an
 * IPasswordFromUsernameProvider for that user's password, so the password is fetched each time
 * rather than kept here.
 */
namespace Elvelio.Tools.Application.Adapter.Identity;

public class AuthenticationParametersFromPasswordProviderFactory : IAuthenticationParametersFactory
{
    private readonly IPasswordFromUsernameProvider provider;
    private readonly string username;

    public AuthenticationParametersFromPasswordProviderFactory(string username, IPasswordFromUsernameProvider provider)
    {
        this.username = username;
        this.provider = provider;
    }

    public async Task<AuthenticationParameters> Build()
    {
        var password = await provider.Get(username);

        return new AuthenticationParameters(username, password);
    }
}
