/*
 * Builds authentication parameters from two environment variables whose names are given at
 * construction. Both values are read through EnvironmentVariable.GetRequiredString on every Build
 * call, so later changes to the environment are picked up. The result is returned as an already
 * completed task.
 */
using Elvelio.Tools.Generics.Configuration;

namespace Elvelio.Tools.Application.Adapter.Identity;

public class AuthenticationParametersFromEnvironmentVariableFactory : IAuthenticationParametersFactory
{
    private readonly string passwordVariableName;
    private readonly string usernameVariableName;

    public AuthenticationParametersFromEnvironmentVariableFactory(string usernameVariableName, string passwordVariableName)
    {
        this.usernameVariableName = usernameVariableName;
        this.passwordVariableName = passwordVariableName;
    }

    public Task<AuthenticationParameters> Build()
    {
        var username = EnvironmentVariable.GetRequiredString(usernameVariableName);
        var password = EnvironmentVariable.GetRequiredString(passwordVariableName);
        var authenticationParameters = new AuthenticationParameters(username, password);

        return Task.FromResult(authenticationParameters);
    }
}
