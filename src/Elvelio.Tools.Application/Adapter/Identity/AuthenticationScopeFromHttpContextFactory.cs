/*
 * Derives the scope from the current HTTP request's user. When a context with an authenticated
 * identity exists, the scope name is the ScopeCustomerId of an IdentifiedSession built from that
 * user, turned into a string. Otherwise it returns null, so AuthenticationScopeFactory moves on to
 * its next factory.
 */
using Elvelio.Tools.Application.Identity;
using Microsoft.AspNetCore.Http;

namespace Elvelio.Tools.Application.Adapter.Identity;

public class AuthenticationScopeFromHttpContextFactory : IOptionalAuthenticationScopeFactory
{
    private readonly IHttpContextAccessor httpContextAccessor;

    public AuthenticationScopeFromHttpContextFactory(IHttpContextAccessor httpContextAccessor)
    {
        this.httpContextAccessor = httpContextAccessor;
    }

    public IAuthenticationScope? Build()
    {
        var identity = httpContextAccessor.HttpContext?.User.Identity;

        if (identity is not { IsAuthenticated: true })
        {
            return null;
        }

        // HttpContext is non-null here because the identity check above passed.
        var identifiedSession = new IdentifiedSession(httpContextAccessor.HttpContext.User);

        return new AuthenticationScope(identifiedSession.ScopeCustomerId.ToString());
    }
}
