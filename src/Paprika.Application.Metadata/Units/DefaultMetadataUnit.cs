/*
 * Passes every call to a base unit. While it is being constructed, it writes the initial value if
 * the base has none, so later reads find a value; Reset writes that value again.
 */
using Paprika.Application.Metadata.Units.Generics;

namespace Paprika.Application.Metadata.Units;

public class DefaultMetadataUnit<TData> : IMetadataUnit<TData>
{
    private readonly IMetadataUnit<TData> baseUnit;

    private readonly TData initialValue;

    public DefaultMetadataUnit(IMetadataUnit<TData> baseUnit, TData initialValue)
    {
        this.baseUnit = baseUnit;
        this.initialValue = initialValue;
        SetupInitialValue();
    }

    public string Path => baseUnit.Path;

    public Task<bool> Exists() => baseUnit.Exists();

    public Task<TData> Get() => baseUnit.Get();

    public Task Set(TData value) => baseUnit.Set(value);

    public Task Reset() => Set(initialValue);

    private void SetupInitialValue()
    {
        // Blocks on the async calls, so the constructor finishes only after the first write.
        if (!Exists().Result)
        {
            Set(initialValue).Wait();
        }
    }
}
