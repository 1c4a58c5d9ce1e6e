// Stand-in for the platform's identity service (the sign-in service that src/Elvelio.Authentication.Adapter calls):
// POST authentication checks email and password against the users file, keeps a random access token with the
// user, sets it as the AccessToken cookie and answers the user; GET security answers its public parameters.
using System.Collections.Concurrent;
using System.Security.Cryptography;

namespace Platform;

/// <summary>A user of the users file.</summary>
public record User(string FullName, string Email, string Password, Guid CustomerId, string CustomerName, string[] Permissions);

internal record AuthenticateRequest(string? Email, string? Password, Guid? ScopeCustomerId);

public class Identity(IReadOnlyList<User> users)
{
    private const string AccessTokenCookieName = "AccessToken";

    private readonly ConcurrentDictionary<string, User> tokens = new();

    public void Map(RouteGroupBuilder group)
    {
        group.MapGet("security", () => new
        {
            accessTokenCookieName = AccessTokenCookieName,
            accessTokenHeaderName = "Authorization"
        });

        group.MapPost("authentication", (AuthenticateRequest request, HttpContext http) =>
        {
            var user = users.FirstOrDefault(candidate =>
                string.Equals(candidate.Email, request.Email, StringComparison.OrdinalIgnoreCase) &&
                candidate.Password == request.Password);
            var ownScope = request.ScopeCustomerId is null || request.ScopeCustomerId == Guid.Empty ||
                           request.ScopeCustomerId == user?.CustomerId;
            if (user is null || !ownScope)
            {
                return Results.Unauthorized();
            }

            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
            tokens[token] = user;
            http.Response.Cookies.Append(AccessTokenCookieName, token, new CookieOptions
            {
                Path = http.Request.PathBase + http.Request.Path,
                HttpOnly = true
            });

            return Results.Ok(new
            {
                user.FullName,
                user.Email,
                ScopeCustomer = new { Id = user.CustomerId, Name = user.CustomerName },
                user.Permissions
            });
        });
    }

    /// <summary>The user whose token the request carries in the Authorization header (raw or "Bearer "), if any.</summary>
    public User? UserOf(HttpRequest request)
    {
        var token = request.Headers.Authorization.ToString();
        if (token.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
        {
            token = token["Bearer ".Length..];
        }

        return tokens.GetValueOrDefault(token.Trim());
    }

    /// <summary>Answers 401 to the group's requests that carry no token this service issued.</summary>
    public RouteGroupBuilder RequireToken(RouteGroupBuilder group)
    {
        group.AddEndpointFilter(async (context, next) =>
            UserOf(context.HttpContext.Request) is null ? Results.Unauthorized() : await next(context));
        return group;
    }
}
