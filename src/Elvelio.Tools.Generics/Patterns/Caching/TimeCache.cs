using Elvelio.Tools.Generics.Patterns.Building;

namespace Elvelio.Tools.Generics.Patterns.Caching;

/// <summary>
/// Caches the result of the last execution and simply returns that if executed multiple times without needing to execute the actual code.
/// At the expiration the result is not calculated again, but the old result is simply removed, so the actual calculation is not done exactly in the TTL, but depends on when the next call to the cache is done.
/// The default value is ignored on purpose and never used, this is a fire-and-forget way of caching.
/// </summary>
/// <param name="timeToLive">How long to cache the result</param>
/// <typeparam name="TValueType">The type of the desired return value</typeparam>
public class TimeCache<TValueType>(TimeSpan? timeToLive = null) : ICache<TValueType>
{
    private TValueType lastResult;
    private DateTime? lastResultTimestamp;

    public async Task<TValueType> Build(IAsyncFactory<TValueType> parameter)
    {
        // The timestamp is taken before awaiting the factory, so the result's age counts from when
        // the call started.
        DateTime executionTimestamp = DateTime.Now;
        if (!IsLastResultExpired(executionTimestamp))
            return lastResult;
        
        // If the factory throws, the old result and timestamp stay as they are, and the next call
        // tries again.
        lastResult = await parameter.Build();
        lastResultTimestamp = executionTimestamp;
        return lastResult;
    }

    private bool IsLastResultExpired(DateTime executionTimestamp)
    {
        if (lastResultTimestamp is null) return true;
        // With no time to live, the first result is kept forever.
        if (timeToLive is null) return false;
        // The comparison is strict, so a result exactly at the time to live is still served. For
        // example, with 5 minutes stored at 10:00, a call at 10:05 is cached and one at 10:05:01
        // rebuilds.
        return executionTimestamp - lastResultTimestamp > timeToLive;
    }
}
