/*
 * Sends HTTP requests with an access token attached. The token comes from a cache keyed by the
 * current authentication scope. SendAsync wraps SendAuthenticatedRequest in a Polly policy, and
 * each attempt rebuilds the request through the caller's provider and adds the token from
 * GetCachedAuthentication. When a response is 401, the retry callback calls
 * GetCachedAuthentication(true). That call skips the cache lookup, fetches a new authentication
 * from a provider and stores it, so the second attempt reads the new entry from the cache.
 */
using System.Net;
using Elvelio.Tools.Application.Adapter.Identity;
using Elvelio.Tools.Application.Identity.Authentication;
using Polly;

namespace Elvelio.Tools.Application.Adapter.Http;

public class AuthenticatedHttpRequestDispatcher : HttpRequestDispatcher
{
    private readonly IAuthenticationCache authenticationCache;
    private readonly IAuthenticationProviderFactory authenticationProviderFactory;
    private readonly IAuthenticationScopeFactory authenticationScopeFactory;

    public AuthenticatedHttpRequestDispatcher(IHttpClientFactory httpClientFactory,
        IAuthenticationCache authenticationCache, IAuthenticationProviderFactory authenticationProviderFactory, IAuthenticationScopeFactory authenticationScopeFactory)
        : base(httpClientFactory)
    {
        this.authenticationCache = authenticationCache;
        this.authenticationProviderFactory = authenticationProviderFactory;
        this.authenticationScopeFactory = authenticationScopeFactory;
    }

    public override Task<HttpResponseMessage> SendAsync(HttpRequestMessageProvider requestProvider,
        CancellationToken? cancellationToken = default)
    {
        // There is exactly one retry: if the second attempt also returns 401, Polly hands that
        // response back to the caller instead of throwing.
        var retryPolicy = Policy
            .HandleResult<HttpResponseMessage>(response => response.StatusCode == HttpStatusCode.Unauthorized)
            .RetryAsync(1, (_, _) => GetCachedAuthentication(true));

        // A null token becomes CancellationToken.None through GetValueOrDefault.
        return retryPolicy.ExecuteAsync(() =>
            SendAuthenticatedRequest(requestProvider, cancellationToken.GetValueOrDefault()));
    }

    private async Task<HttpResponseMessage> SendAuthenticatedRequest(HttpRequestMessageProvider requestProvider,
        CancellationToken cancellationToken)
    {
        var authenticatedRequestProvider = await GetAuthenticatedRequestProvider(requestProvider);

        return await base.SendAsync(authenticatedRequestProvider, cancellationToken);
    }

    private async Task<HttpRequestMessageProvider> GetAuthenticatedRequestProvider(
        HttpRequestMessageProvider requestProvider)
    {
        var authentication = await GetCachedAuthentication();

        // The original provider is invoked lazily, so every attempt gets a fresh
        // HttpRequestMessage, since HttpClient refuses to send the same message twice; the token
        // is captured now.
        return () => requestProvider.Invoke().WithAccessToken(authentication.AccessToken);
    }

    /// <summary>
    /// Returns the cached authentication for the current scope, or fetches and caches a new one
    /// when forced or when the cache has none.
    /// </summary>
    private async Task<Elvelio.Tools.Application.Adapter.Identity.Authentication> GetCachedAuthentication(bool forceNewAuthentication = false)
    {
        Elvelio.Tools.Application.Adapter.Identity.Authentication? authentication = null;
        var authenticationScope = authenticationScopeFactory.Build();

        // Forcing skips the lookup, so a token just rejected with 401 is replaced rather than
        // reused.
        if (!forceNewAuthentication)
        {
            authentication = await authenticationCache.Get(authenticationScope);
        }

        if (authentication is not null)
        {
            return authentication;
        }

        var authenticationProvider = authenticationProviderFactory.Build(authenticationScope);

        authentication = await authenticationProvider.Get();

        // Overwrites any earlier entry for this scope.
        await authenticationCache.Set(authenticationScope, authentication);

        return authentication;
    }
}
