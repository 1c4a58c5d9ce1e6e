/*
 * Reads tokens from the current ASP.NET Core request and writes them as response cookies. The
 * reads look at request cookies and, for the access token only, the request header. The writes
 * append or delete response cookies, so they have to run before the response starts.
 */
using Microsoft.AspNetCore.Http;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace Elvelio.Tools.Application.Identity.Authentication;
public class HttpContextAuthenticationManager : IFullAccessAuthenticationManager
{
    private readonly HttpContext context;

    public HttpContextAuthenticationManager(HttpContext context)
    {
        this.context = context;
    }

    public bool TryReadAccessToken([NotNullWhen(true)] out string accessToken)
    {
        // A cookie wins over the header when both are present.
        if (context.Request.Cookies.TryGetValue(AuthenticationConstants.AccessTokenCookieName, out accessToken))
        {
            return true;
        }

        //Try header
        if (!context.Request.Headers.TryGetValue(AuthenticationConstants.AccessTokenHeaderName, out var headerResult))
            return false;

        // Converting StringValues joins several header values with commas.
        accessToken = headerResult;
        //Remove Bearer
        accessToken = Regex.Replace(accessToken, @"^Bearer\s+", "", RegexOptions.IgnoreCase);
        return true;
    }

    public bool TryReadRefreshToken([NotNullWhen(true)] out string refreshToken)
        => context.Request.Cookies.TryGetValue(AuthenticationConstants.RefreshTokenCookieName, out refreshToken);

    public bool TryReadDeviceId([NotNullWhen(true)] out string deviceId)
        => context.Request.Cookies.TryGetValue(AuthenticationConstants.DeviceIdCookieName, out deviceId);

    public void AddAccessTokenCookie(string token, DateTime expiresAt)
        => AddTokenCookie(AuthenticationConstants.AccessTokenCookieName, token, expiresAt);

    public void AddRefreshTokenCookie(string token, DateTime expiresAt)
        => AddTokenCookie(AuthenticationConstants.RefreshTokenCookieName, token, expiresAt);

    /// <summary>
    /// No expiry is set, so the browser keeps this cookie only for its session.
    /// </summary>
    public void AddDeviceIdCookie(string deviceId)
        => context.Response.Cookies.Append(AuthenticationConstants.DeviceIdCookieName, deviceId, AuthenticationConstants.BaseCookieOptions);

    /// <summary>
    /// The device id cookie is kept.
    /// </summary>
    public void ClearTokens()
    {
        context.Response.Cookies.Delete(AuthenticationConstants.AccessTokenCookieName);
        context.Response.Cookies.Delete(AuthenticationConstants.RefreshTokenCookieName);
    }

    private void AddTokenCookie(string cookieName, string token, DateTime expires)
    {
        // MaxAge is measured from UtcNow, so expires should be UTC. For example, an expiry 30
        // minutes ahead gives a MaxAge of 30 minutes, and an expiry already past gives a negative
        // one.
        var cookieOptions = new CookieOptions(AuthenticationConstants.BaseCookieOptions)
        {
            Expires = expires,
            MaxAge = expires - DateTime.UtcNow,
        };

        context.Response.Cookies.Append(cookieName, token, cookieOptions);
    }
}
