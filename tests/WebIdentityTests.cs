/*
 * Round-trips authentication tokens through cookies. HttpContextAuthenticationManager writes
 * Set-Cookie headers on a DefaultHttpContext response. ResponseOf copies those headers into an
 * HttpResponseMessage, which HttpResponseAuthenticationManager reads. Separate contexts check
 * reading from request cookies and from the Authorization header. The last test checks that claims
 * built by IdentityFactory are read back by IdentifiedSession.
 */
using System.Security.Claims;
using Elvelio.Tools.Application.Identity;
using Elvelio.Tools.Application.Identity.Authentication;
using Microsoft.AspNetCore.Http;

namespace Paprika.Application.Installer.Tests;

public class WebIdentityTests
{
    private static readonly Uri Site = new("https://paprika.test/identity/authentication");

    private static HttpResponseAuthenticationManager ResponseOf(HttpContext context)
    {
        var response = new HttpResponseMessage();
        // TryAddWithoutValidation copies the raw Set-Cookie strings without header parsing.
        response.Headers.TryAddWithoutValidation("Set-Cookie", context.Response.Headers.SetCookie.ToArray());
        return new HttpResponseAuthenticationManager(Site, response);
    }

    [Fact]
    public void TokensWrittenToAnHttpContext_ReadBackFromItsRequestAndFromTheResponse()
    {
        var written = new DefaultHttpContext();
        var writer = new HttpContextAuthenticationManager(written);
        writer.AddAccessTokenCookie("access-1", DateTime.UtcNow.AddHours(1));
        writer.AddRefreshTokenCookie("refresh-1", DateTime.UtcNow.AddDays(1));
        writer.AddDeviceIdCookie("device-1");

        var response = ResponseOf(written);
        // The non-short-circuit & runs all three reads, so every out value is assigned even if one
        // read fails.
        Assert.True(response.TryReadAccessToken(out var access) & response.TryReadRefreshToken(out var refresh) & response.TryReadDeviceId(out var device));
        Assert.Equal(("access-1", "refresh-1", "device-1"), (access, refresh, device));

        var request = new DefaultHttpContext();
        // Request cookie names are AccessToken, RefreshToken and DeviceToken; the device id is
        // read from DeviceToken.
        request.Request.Headers.Cookie = "AccessToken=access-1; RefreshToken=refresh-1; DeviceToken=device-1";
        var reader = new HttpContextAuthenticationManager(request);
        Assert.True(reader.TryReadAccessToken(out access) & reader.TryReadRefreshToken(out refresh) & reader.TryReadDeviceId(out device));
        Assert.Equal(("access-1", "refresh-1", "device-1"), (access, refresh, device));
    }

    [Fact]
    public void ClearTokens_LeavesNoTokenToReadFromTheResponse()
    {
        var context = new DefaultHttpContext();
        // Clearing writes cookies of its own, and a reader of the response must find no access or
        // refresh token in them.
        new HttpContextAuthenticationManager(context).ClearTokens();

        var response = ResponseOf(context);
        Assert.False(response.TryReadAccessToken(out _));
        Assert.False(response.TryReadRefreshToken(out _));
    }

    /// <summary>
    /// The "Bearer " prefix is optional, since both forms yield token-1; with no header and no
    /// cookie, the read fails.
    /// </summary>
    [Theory]
    [InlineData("Bearer token-1", true)]
    [InlineData("token-1", true)]
    [InlineData(null, false)]
    public void AccessToken_WithoutCookie_IsReadFromTheAuthorizationHeader(string? header, bool found)
    {
        var context = new DefaultHttpContext();
        if (header is not null) context.Request.Headers.Authorization = header;

        Assert.Equal(found, new HttpContextAuthenticationManager(context).TryReadAccessToken(out var token));
        if (found) Assert.Equal("token-1", token);
    }

    [Fact]
    public void IdentityFactory_BuildsAnIdentityThatIdentifiedSessionReadsBack()
    {
        var (id, profile, host, scope) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
        var identity = new IdentityFactory().Build(new IdentityFactoryParameters(id, profile, host, scope, "Ada Tech", "ada@paprika.test", ["Technician"]));

        var session = new IdentifiedSession(new ClaimsPrincipal(identity));

        // Each Guid passed to the factory comes back through the matching session property, in the
        // same order.
        Assert.Equal((id, profile, host, scope), (session.Id, session.ProfileId, session.HostCustomerId, session.ScopeCustomerId));
        Assert.Equal(("Ada Tech", "ada@paprika.test"), (session.Name, session.Email));
        Assert.True(session.IsInRole("Technician"));
    }
}
