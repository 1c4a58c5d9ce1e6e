/*
 * Attaches an access token to an outgoing HttpClient request under the same header name that
 * HttpContextAuthenticationManager reads.
 */
using System.Net.Http.Headers;

namespace Elvelio.Tools.Application.Identity.Authentication;

public static class AuthenticationExtensions
{
    public static HttpRequestMessage WithAccessToken(this HttpRequestMessage httpRequestMessage, string accessToken)
    {
        // Removing first keeps a single value; Add alone would append a second one.
        if(httpRequestMessage.Headers.Contains(AuthenticationConstants.AccessTokenHeaderName))
            httpRequestMessage.Headers.Remove(AuthenticationConstants.AccessTokenHeaderName);

        // The token is sent as given, with no scheme prefix added.
        httpRequestMessage.Headers.Add(AuthenticationConstants.AccessTokenHeaderName, accessToken);

        return httpRequestMessage;
    }
}
