/*
 * Reads tokens from the Set-Cookie headers of an HttpResponseMessage that was received for
 * requestUri. Each TryRead call builds a fresh CookieContainer, parses every Set-Cookie header
 * into it, and then picks one cookie by name. Only cookies that the container returns for
 * requestUri are visible, so their domain and path have to match it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Http;

namespace Elvelio.Tools.Application.Identity.Authentication;
public class HttpResponseAuthenticationManager : IReadableAuthenticationManager
{
    private readonly HttpResponseMessage httpResponseMessage;
    private readonly Uri requestUri;

    public HttpResponseAuthenticationManager(Uri requestUri, HttpResponseMessage httpResponseMessage)
    {
        this.requestUri = requestUri;
        this.httpResponseMessage = httpResponseMessage;
    }

    public bool TryReadAccessToken([NotNullWhen(true)] out string accessToken)
    {
        var cookie = GetCookie(AuthenticationConstants.AccessTokenCookieName);

        accessToken = cookie?.Value;

        return cookie != null;
    }

    public bool TryReadRefreshToken([NotNullWhen(true)] out string refreshToken)
    {
        var cookie = GetCookie(AuthenticationConstants.RefreshTokenCookieName);

        refreshToken = cookie?.Value;

        return cookie != null;
    }

    public bool TryReadDeviceId([NotNullWhen(true)] out string deviceId)
    {
        var cookie = GetCookie(AuthenticationConstants.DeviceIdCookieName);

        deviceId = cookie?.Value;

        return cookie != null;
    }

    private Cookie? GetCookie(string name)
    {
        var cookieCol = GetCookieCollection();

        // Name comparison is exact and case-sensitive, and the first match is returned.
        return cookieCol.FirstOrDefault(cookie => cookie.Name == name);
    }

    private CookieCollection GetCookieCollection()
    {
        var container = new CookieContainer();

        // With no Set-Cookie header, the result is an empty collection and every read returns
        // false.
        if (!httpResponseMessage.Headers.TryGetValues("Set-Cookie", out var responseCookies))
            return container.GetCookies(requestUri);

        foreach (var cookie in responseCookies)
        {
            // A malformed header makes SetCookies throw CookieException.
            container.SetCookies(requestUri, cookie);
        }

        return container.GetCookies(requestUri);
    }
}
