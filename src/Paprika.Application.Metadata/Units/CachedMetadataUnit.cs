/*
 * Wraps another unit and answers Exists and Get from memory, refilling both from the base unit
 * whenever the subclass reports the cache invalid. Set writes through to the base unit and updates
 * the cache first.
 */
using Paprika.Application.Metadata.Units.Generics;

namespace Paprika.Application.Metadata.Units;

public abstract class CachedMetadataUnit<TValue>(IMetadataUnit<TValue> baseUnit) : IMetadataUnit<TValue>
{
    public async Task<bool> Exists()
    {
        OnExistsInvoked();
        await ValidateCache();
        return cachedExists;
    }

    public async Task<TValue> Get()
    {
        OnGetInvoked();
        await ValidateCache();
        // If the base unit reported no value, this returns the previously cached value or the
        // type's default.
        return cachedGet!;
    }

    public string Path => baseUnit.Path;

    public Task Set(TValue value)
    {
        OnSetInvoked();
        // Set marks the value present without calling OnCacheUpdated, so it does not restart a
        // subclass's validity period.
        cachedExists = true;
        cachedGet = value;
        
        return baseUnit.Set(value);
    }

    protected virtual void OnGetInvoked() { }
    protected virtual void OnSetInvoked() { }
    protected virtual void OnExistsInvoked() { }
    protected virtual void OnCacheUpdated() { }

    private bool cachedExists;
    
    private TValue? cachedGet;

    protected abstract bool IsCachedDataValid();

    private async Task ValidateCache()
    {
        if (IsCachedDataValid()) return;
        
        await UpdateCache();
    }
    
    private async Task UpdateCache()
    {
        cachedExists = await baseUnit.Exists();

        if (cachedExists)
        {
            cachedGet = await baseUnit.Get();
        }

        OnCacheUpdated();
    }
}
