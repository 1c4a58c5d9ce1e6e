/*
 * Holds the access token obtained for one authentication scope.
 */
namespace Elvelio.Tools.Application.Adapter.Identity;

public class Authentication
{
    public Authentication(string accessToken)
    {
        AccessToken = accessToken;
    }

    public string AccessToken { get; }
}
