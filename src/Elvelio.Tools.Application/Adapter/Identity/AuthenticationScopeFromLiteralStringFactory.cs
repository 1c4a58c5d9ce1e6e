/*
 * Yields a scope named by LiteralString, or null once that settable property is set to null, which
 * lets the composite factory fall through to other factories.
 */
namespace Elvelio.Tools.Application.Adapter.Identity;

public class AuthenticationScopeFromLiteralStringFactory : IOptionalAuthenticationScopeFactory
{
    public AuthenticationScopeFromLiteralStringFactory(string literalString)
    {
        LiteralString = literalString;
    }

    public string? LiteralString { get; set; }

    public IAuthenticationScope? Build()
    {
        return LiteralString is null ? null : new AuthenticationScope(LiteralString);
    }
}
