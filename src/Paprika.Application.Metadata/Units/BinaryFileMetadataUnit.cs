/*
 * Stores a byte array in one file in the metadata folder through the shared storage. It raises
 * Updated with freshly read contents whenever the shared watcher reports that file created or
 * changed.
 */
using Paprika.Application.Metadata.Units.Events;
using Paprika.Application.Metadata.Units.Generics;

namespace Paprika.Application.Metadata.Units;

public class BinaryFileMetadataUnit : IObservableMetadataUnit<byte[]>
{
    private const string DefaultExtension = "bin";

    public event MetadataUnitUpdatedEvent<byte[]>? Updated;

    private readonly string fileName;
    
    public BinaryFileMetadataUnit(string fileName, string extension = DefaultExtension)
    {
        this.fileName = fileName + '.' + extension;

        // Both events are handled because a new file raises Created and later writes raise
        // Changed; a single write may raise several events, so Updated can fire more than once.
        Internal.Watcher.Created += (_, @event) => OnFileUpdated(@event);
        Internal.Watcher.Changed += (_, @event) => OnFileUpdated(@event);
    }

    public string Path => fileName;

    public async Task<bool> Exists() => await Internal.Storage.ReadAsync(fileName) is not null;

    public async Task<byte[]> Get()
    {
        var storedObject = await Internal.Storage.ReadAsync(fileName);

        if (storedObject is null)
        {
            throw new Exception($"The file {fileName} doesn't exist.");
        }

        return (byte[])storedObject.Data;
    }

    public Task Set(byte[] value) => Internal.Storage.WriteAsync(fileName, value);
    
    private void OnFileUpdated(FileSystemEventArgs @event)
    {
        // The event's Name is relative to the watched folder, so only the file with exactly this
        // name and extension matches.
        if (@event.Name != fileName) return;
        
        Get().ContinueWith(task => Updated?.Invoke(task.Result));
    }
}
