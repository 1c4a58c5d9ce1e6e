/*
 * Cookie and header names and default cookie settings shared by the code that reads and writes
 * authentication tokens.
 */
namespace Elvelio.Tools.Application.Identity.Authentication;

using Microsoft.AspNetCore.Http;

internal static class AuthenticationConstants
{
    public const string DeviceIdCookieName = "DeviceToken";
    public const string AccessTokenCookieName = "AccessToken";
    public const string RefreshTokenCookieName = "RefreshToken";
    /// <summary>
    /// Shared static instance: HttpContextAuthenticationManager copies it before adding expiry, so
    /// this instance stays unchanged.
    /// </summary>
    public static readonly CookieOptions BaseCookieOptions = new CookieOptions { HttpOnly = true, IsEssential = true, SameSite = SameSiteMode.Lax };
    /// <summary>
    /// Used both to read incoming request headers and to set headers on outgoing HttpClient
    /// requests.
    /// </summary>
    public const string AccessTokenHeaderName = "Authorization";
}
