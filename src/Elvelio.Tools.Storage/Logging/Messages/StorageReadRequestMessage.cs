/*
 * Log message written before a read, with the path and storage name. Exception is always null.
 */
using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Observability.Logging;

namespace Elvelio.Tools.Storage.Logging.Messages;

public class StorageReadRequestMessage : ILogMessage
{
    private readonly OperatingSystemBasedFilePath filePath;
    private readonly IStorage storage;

    public StorageReadRequestMessage(IStorage storage, FilePath filePath)
    {
        // Path is stored in operating-system form. Name is read lazily, when Parameters is
        // evaluated.
        this.filePath = new OperatingSystemBasedFilePath(filePath);
        this.storage = storage;
    }

    public Exception? Exception => null;

    public string MessageTemplate => "Reading file {FilePath} using {Storage}";

    public object?[]? Parameters => [filePath, storage.Name];
}
