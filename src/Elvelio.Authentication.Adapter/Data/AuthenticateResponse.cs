/*
 * Pairs the user parsed from the response body with the access token read from the response, both
 * set through the constructor.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Identity.Core.Models;

namespace Elvelio.Authentication.Adapter.Data;

public class AuthenticateResponse
{
  [SetsRequiredMembers] public AuthenticateResponse(AuthenticatedUser user, string accessToken)
  {
    User = user;
    AccessToken = accessToken;
  }

  public required AuthenticatedUser User { get; init; }
  public required string AccessToken { get; init; }
}
