/*
 * Wraps another IStorage so that each read, write and delete opens an optional tracing span, logs
 * a request message, calls the wrapped storage, then logs a response message. The logger and
 * tracer may each be null; every call on them goes through the null-conditional operator, so a
 * missing one is skipped and the wrapped storage is still called. Name is passed through
 * unchanged. If the wrapped call throws, no response message is logged, but the using declaration
 * still disposes the span.
 */
using Elvelio.Tools.Media;
using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Observability.Logging;
using Elvelio.Tools.Observability.Tracing;
using Elvelio.Tools.Storage.Logging.Messages;

namespace Elvelio.Tools.Storage.Logging.Decorators;

public class LoggingStorage : IStorage
{
    private readonly IStorage baseStorage;
    private readonly ILogger? logger;
    private readonly ITracer? tracer;

    public LoggingStorage(IStorage baseStorage, ILogger? logger, ITracer? tracer)
    {
        this.logger = logger;
        this.tracer = tracer;
        this.baseStorage = baseStorage;
    }

    public string Name => baseStorage.Name;

    public async Task<IStoredObject?> ReadAsync(FilePath filePath)
    {
        using var span = tracer?.GetSpan("storage", "storage_read");

        logger?.Information(new StorageReadRequestMessage(baseStorage, filePath));

        // Span tags for a read are set after this call because the byte count and existence depend
        // on its result.
        var storedObject = await baseStorage.ReadAsync(filePath);

        logger?.Information(new StorageReadResponseMessage(baseStorage, filePath, storedObject));

        // A missing object leaves storage.bytes unset, while storage.exists is recorded as false.
        if (storedObject is not null)
        {
            span?.Set("storage.bytes", storedObject.Data.Length);
        }

        span?.Set("storage.name", Name);
        span?.Set("storage.exists", storedObject is not null);
        // The path is tagged in its operating-system form, the same form the log messages use.
        span?.Set("storage.path", (string)new OperatingSystemBasedFilePath(filePath));

        return storedObject;
    }

    public Task<IStoredObjectReference> WriteAsync(IStorageObject storageObject)
    {
        // The object overload forwards to the path and data overload, so the span and log messages
        // are produced only once per write.
        return WriteAsync(storageObject.Path, storageObject.Data);
    }

    public async Task<IStoredObjectReference> WriteAsync(FilePath path, BinaryData data)
    {
        using var span = tracer?.GetSpan("storage", "storage_write");
        span?.Set("storage.name", Name);
        span?.Set("storage.bytes", data.Length);
        span?.Set("storage.path", (string)new OperatingSystemBasedFilePath(path));

        logger?.Information(new StorageWriteRequestMessage(baseStorage, path, data));

        var storedReference = await baseStorage.WriteAsync(path, data);

        logger?.Information(new StorageWriteResponseMessage(baseStorage, path, storedReference));

        return storedReference;
    }

    public async Task DeleteAsync(FilePath filePath)
    {
        using var span = tracer?.GetSpan("storage", "storage_delete");
        span?.Set("storage.name", Name);
        span?.Set("storage.path", (string)new OperatingSystemBasedFilePath(filePath));

        logger?.Information(new StorageDeleteRequestMessage(baseStorage, filePath));

        await baseStorage.DeleteAsync(filePath);

        logger?.Information(new StorageDeleteResponseMessage(baseStorage, filePath));
    }
}
