/*
 * Carries login credentials and an optional customer scope for the authentication post.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Application.Adapter.Identity;

namespace Elvelio.Authentication.Adapter.Data;

public class AuthenticateRequest
{
  /// <summary>
  /// With this constructor, callers must set Email and Password in an object initializer.
  /// </summary>
  public AuthenticateRequest()
  {
  }

  [SetsRequiredMembers]
  public AuthenticateRequest(string email, string password, Guid? scopeCustomerId = null)
  {
    Email = email;
    Password = password;
    ScopeCustomerId = scopeCustomerId;
  }

  [SetsRequiredMembers]
  public AuthenticateRequest(AuthenticationParameters parameters, IAuthenticationScope scope)
  {
    Email = parameters.UserName;
    Password = parameters.Password;
    // Guid.Parse throws on a scope name that is not a GUID, so only scopes named by a customer id
    // fit this constructor.
    ScopeCustomerId = Guid.Parse(scope.Name);
  }

  public required string Email { get; init; }
  public required string Password { get; init; }

  public Guid? ScopeCustomerId { get; init; }
}
