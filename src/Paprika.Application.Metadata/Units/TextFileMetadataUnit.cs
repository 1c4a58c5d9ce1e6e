/*
 * Stores a string as UTF-8 bytes through a binary unit with the same name. It passes on the binary
 * unit's updates after reading and decoding the file again.
 */
using System.Text;
using Paprika.Application.Metadata.Units.Events;
using Paprika.Application.Metadata.Units.Generics;

namespace Paprika.Application.Metadata.Units;

public class TextFileMetadataUnit : IObservableMetadataUnit<string>
{
    private const string DefaultExtension = "txt";
    
    public event MetadataUnitUpdatedEvent<string>? Updated;

    private readonly BinaryFileMetadataUnit baseUnit;
    
    public TextFileMetadataUnit(string fileName, string extension = DefaultExtension)
    {
        baseUnit = new BinaryFileMetadataUnit(fileName, extension);
        // The bytes passed to the handler are ignored; Get reads the file again, so Updated
        // carries the text stored at the time of that read.
        baseUnit.Updated += _ => Get().ContinueWith(task => Updated?.Invoke(task.Result));
    }

    public string Path => baseUnit.Path;

    public Task<bool> Exists() => baseUnit.Exists();

    public async Task<string> Get()
    {
        var contents = await baseUnit.Get();
        return Encoding.UTF8.GetString(contents);
    }

    public Task Set(string value)
    {
        var contents = Encoding.UTF8.GetBytes(value);
        return baseUnit.Set(contents);
    }
}
