/*
 * Chooses the scope for the current call by asking each optional factory in enumeration order and
 * taking the first non-null result. If every factory returns null, or none are registered, it
 * returns AuthenticationScope.Empty.
 */
namespace Elvelio.Tools.Application.Adapter.Identity;

public class AuthenticationScopeFactory : IAuthenticationScopeFactory
{
    private readonly IEnumerable<IOptionalAuthenticationScopeFactory> scopeFactories;

    public AuthenticationScopeFactory(
        IEnumerable<IOptionalAuthenticationScopeFactory> scopeFactories)
    {
        this.scopeFactories = scopeFactories;
    }

    public IAuthenticationScope Build()
    {
        foreach (var scopeFactory in scopeFactories)
        {
            var scope = scopeFactory.Build();

            if (scope is not null)
            {
                return scope;
            }
        }

        return AuthenticationScope.Empty;
    }
}
