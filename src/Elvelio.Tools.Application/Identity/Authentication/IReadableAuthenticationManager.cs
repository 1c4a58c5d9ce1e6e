/*
 * Read side of token storage: each method returns true together with a non-null value when that
 * token is present.
 */
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Tools.Application.Identity.Authentication;

public interface IReadableAuthenticationManager
{
    bool TryReadAccessToken([NotNullWhen(true)] out string accessToken);
    bool TryReadRefreshToken([NotNullWhen(true)] out string refreshToken);
    bool TryReadDeviceId([NotNullWhen(true)] out string deviceId);
}
