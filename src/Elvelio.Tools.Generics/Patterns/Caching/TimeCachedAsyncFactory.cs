/*
 * Wraps an async factory so repeated Build calls share one result; this instance's own TimeCache
 * calls the wrapped factory only when nothing is cached or the time-to-live has passed.
 */
using Elvelio.Tools.Generics.Patterns.Building;

namespace Elvelio.Tools.Generics.Patterns.Caching;

public class TimeCachedAsyncFactory<TResultType> : IAsyncFactory<TResultType>
{
    private readonly IAsyncFactory<TResultType> baseFactory;
    private readonly TimeCache<TResultType> cache;

    public TimeCachedAsyncFactory(IAsyncFactory<TResultType> baseFactory, TimeSpan? timeToLive = null)
    {
        this.baseFactory = baseFactory;
        cache = new TimeCache<TResultType>(timeToLive);
    }

    public Task<TResultType> Build()
    {
        return cache.Build(baseFactory);
    }
}
