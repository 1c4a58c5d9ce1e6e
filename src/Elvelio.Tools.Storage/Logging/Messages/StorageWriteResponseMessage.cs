using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Observability.Logging;

namespace Elvelio.Tools.Storage.Logging.Messages;

/// <summary>
/// Log message written after a write. It pairs the requested path with the path the storage
/// reported back.
/// </summary>
public class StorageWriteResponseMessage : ILogMessage
{
    private readonly OperatingSystemBasedFilePath filePath;
    private readonly IStoredObjectReference reference;
    private readonly IStorage storage;

    public StorageWriteResponseMessage(IStorage storage, FilePath filePath, IStoredObjectReference reference)
    {
        this.filePath = new OperatingSystemBasedFilePath(filePath);
        this.storage = storage;
        this.reference = reference;
    }

    public Exception? Exception => null;

    public string MessageTemplate => "Wrote file {FilePath} using {Storage} to {Reference}";

    /// <summary>
    /// The reference path comes from the storage and may differ from the requested path. That is
    /// why both are logged.
    /// </summary>
    public object?[]? Parameters => [filePath, storage.Name, reference.Path];
}
