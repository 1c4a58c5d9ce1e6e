/*
 * Stores an enum value as its name in a text file with the uid extension and reads it back with
 * Enum.Parse, which throws on an unknown name.
 */
using Paprika.Application.Metadata.Units.Generics;

namespace Paprika.Application.Metadata.Units;

public class EnumFileMetadataUnit<TEnum>(string fileName) : IMetadataUnit<TEnum>
    where TEnum : struct, Enum
{
    private readonly TextFileMetadataUnit baseUnit = new(fileName, "uid");

    public string Path => baseUnit.Path;

    public Task<bool> Exists() => baseUnit.Exists();

    public async Task<TEnum> Get() => Enum.Parse<TEnum>(await baseUnit.Get());

    public Task Set(TEnum value) => baseUnit.Set(value.ToString());
}
