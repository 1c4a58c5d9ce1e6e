/*
 * Caches an async provider's result by first adapting the provider into a factory, since TimeCache
 * accepts only factories; with no time-to-live, the first result is kept for good.
 */
using Elvelio.Tools.Generics.Patterns.Building;

namespace Elvelio.Tools.Generics.Patterns.Caching;

public class TimeCachedAsyncProvider<TResultType> : IAsyncProvider<TResultType>
{
    private readonly AsyncFactoryFromAsyncProvider<TResultType> baseFactory;
    private readonly TimeCache<TResultType> cache;

    public TimeCachedAsyncProvider(IAsyncProvider<TResultType> baseProvider, TimeSpan? timeToLive = null)
    {
        baseFactory = new AsyncFactoryFromAsyncProvider<TResultType>(baseProvider);
        cache = new TimeCache<TResultType>(timeToLive);
    }

    public Task<TResultType> Get()
    {
        return cache.Build(baseFactory);
    }
}
