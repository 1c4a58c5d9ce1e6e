/*
 * Write side of token storage, implemented by HttpContextAuthenticationManager through response
 * cookies.
 */
namespace Elvelio.Tools.Application.Identity.Authentication;
public interface IWritableAuthenticationManager
{
    void AddDeviceIdCookie(string deviceId);
    void AddAccessTokenCookie(string token, DateTime expiresAt);
    void AddRefreshTokenCookie(string token, DateTime expiresAt);
    void ClearTokens();
}
