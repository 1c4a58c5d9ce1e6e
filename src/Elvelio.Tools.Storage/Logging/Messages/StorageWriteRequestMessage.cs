using Elvelio.Tools.Media;
using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Observability.Logging;

namespace Elvelio.Tools.Storage.Logging.Messages;

/// <summary>
/// Log message written before a write. It records the path, the number of bytes to write and the
/// storage name.
/// </summary>
public class StorageWriteRequestMessage : ILogMessage
{
    private readonly BinaryData data;
    private readonly OperatingSystemBasedFilePath filePath;
    private readonly IStorage storage;

    public StorageWriteRequestMessage(IStorage storage, FilePath filePath, BinaryData data)
    {
        this.filePath = new OperatingSystemBasedFilePath(filePath);
        this.storage = storage;
        // The data is held by reference. Only its Length is used, when Parameters is evaluated.
        this.data = data;
    }

    public Exception? Exception => null;

    public string MessageTemplate => "Writing file {FilePath} with {Bytes} byte(s) using {Storage}";

    /// <summary>
    /// The parameter order is path, byte count, storage name, matching the three placeholders in
    /// the template.
    /// </summary>
    public object?[]? Parameters => [filePath, data.Length, storage.Name];
}
