/*
 * Builds authentication parameters from a user name and password fixed at construction. Build does
 * no I/O and returns a completed task, so every call yields an equal pair holding the same two
 * strings.
 */
namespace Elvelio.Tools.Application.Adapter.Identity;

public class AuthenticationParametersFromLiteralStringsFactory : IAuthenticationParametersFactory
{
    private readonly string literalPassword;
    private readonly string literalUsername;

    public AuthenticationParametersFromLiteralStringsFactory(string literalUsername, string literalPassword)
    {
        this.literalUsername = literalUsername;
        this.literalPassword = literalPassword;
    }

    public Task<AuthenticationParameters> Build()
    {
        var authenticationParameters = new AuthenticationParameters(literalUsername, literalPassword);

        return Task.FromResult(authenticationParameters);
    }
}
