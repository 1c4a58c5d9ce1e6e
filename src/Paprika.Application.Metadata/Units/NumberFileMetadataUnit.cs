/*
 * Stores a decimal as invariant-culture text in a num file, so 3.5 is written as "3.5" in any
 * locale and parses back to the same value.
 */
using System.Globalization;
using Paprika.Application.Metadata.Units.Generics;

namespace Paprika.Application.Metadata.Units;

public class NumberFileMetadataUnit(string fileName) : IMetadataUnit<decimal>
{
    private readonly TextFileMetadataUnit baseUnit = new(fileName, "num");

    public string Path => baseUnit.Path;

    public Task<bool> Exists() => baseUnit.Exists();

    public async Task<decimal> Get() => decimal.Parse(await baseUnit.Get(), CultureInfo.InvariantCulture);

    public Task Set(decimal value)
    {
        var text = value.ToString(CultureInfo.InvariantCulture);
        return baseUnit.Set(text);
    }
}
