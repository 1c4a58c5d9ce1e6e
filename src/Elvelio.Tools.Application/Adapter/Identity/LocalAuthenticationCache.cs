/*
 * In-process authentication cache keyed by scope, relying on the scope's Equals and GetHashCode.
 * Entries never expire, and a later Set for an equal scope replaces the earlier value.
 */
using System.Collections.Concurrent;

namespace Elvelio.Tools.Application.Adapter.Identity;

public class LocalAuthenticationCache : IAuthenticationCache
{
    private readonly ConcurrentDictionary<IAuthenticationScope, Authentication> cache = new();

    public Task<Authentication?> Get(IAuthenticationScope scope)
    {
        // On a miss, authentication stays null and is returned as null.
        cache.TryGetValue(scope, out var authentication);

        return Task.FromResult(authentication);
    }

    public Task Set(IAuthenticationScope scope, Authentication authentication)
    {
        cache[scope] = authentication;

        return Task.CompletedTask;
    }
}
