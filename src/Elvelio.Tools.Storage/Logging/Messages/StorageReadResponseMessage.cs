using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Observability.Logging;

namespace Elvelio.Tools.Storage.Logging.Messages;

/// <summary>
/// Log message written after a read, reporting the byte count of the result. The result may be
/// null.
/// </summary>
public class StorageReadResponseMessage : ILogMessage
{
    private readonly OperatingSystemBasedFilePath filePath;
    private readonly IStoredObject? storedObject;
    private readonly IStorage storage;

    public StorageReadResponseMessage(IStorage storage, FilePath filePath, IStoredObject? storedObject)
    {
        this.filePath = new OperatingSystemBasedFilePath(filePath);
        this.storage = storage;
        this.storedObject = storedObject;
    }

    public Exception? Exception => null;

    public string MessageTemplate => "Read file {FilePath} with {StoredObject} byte(s) using {Storage}";

    /// <summary>
    /// When nothing was found, -1 is logged as the byte count. This keeps a missing file apart from
    /// an empty one, for example one that was found with 0 bytes.
    /// </summary>
    public object?[]? Parameters => [filePath, storedObject?.Data.Length ?? -1, storage.Name];
}
