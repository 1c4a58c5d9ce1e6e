/*
 * Caching policy that keeps base-unit values for a fixed time span after each refill.
 */
using Paprika.Application.Metadata.Units.Generics;

namespace Paprika.Application.Metadata.Units;

public class TimeCachedMetadataUnit<TValue>(TimeSpan cacheTimeSpan, IMetadataUnit<TValue> baseUnit) : CachedMetadataUnit<TValue>(baseUnit)
{
    private DateTime? lastUpdateDateTime;

    protected override void OnCacheUpdated() {
        lastUpdateDateTime = DateTime.Now;
    }

    /// <summary>
    /// Invalid until the first refill; after that, valid while now is before the refill time plus
    /// the span. For example, after a refill at 10:00 with a five-minute span, reads until 10:05
    /// use the cache.
    /// </summary>
    protected override bool IsCachedDataValid()
    {
        if (lastUpdateDateTime is null)
        {
            return false;
        }
        
        var now = DateTime.Now;
        var expiryTime = lastUpdateDateTime + cacheTimeSpan;

        if (expiryTime is null)
        {
            return false;
        }
        
        return now < expiryTime;
    }
}
