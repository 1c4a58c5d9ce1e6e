/*
 * Stores a Guid as text in a uid file, written in the default hyphenated form and read back with
 * Guid.Parse.
 */
using Paprika.Application.Metadata.Units.Generics;

namespace Paprika.Application.Metadata.Units;

public class GuidFileMetadataUnit(string fileName) : IMetadataUnit<Guid>
{
    private readonly TextFileMetadataUnit baseUnit = new(fileName, "uid");

    public string Path => baseUnit.Path;

    public Task<bool> Exists() => baseUnit.Exists();

    public async Task<Guid> Get() => Guid.Parse(await baseUnit.Get());

    public Task Set(Guid value) => baseUnit.Set(value.ToString());
}
