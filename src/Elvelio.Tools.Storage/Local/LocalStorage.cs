/*
 * Maps each FilePath onto a file under Root on the local disk and serves reads, writes, listings
 * and deletes from there. Every method resolves its path through GetFileLocation first. All work
 * runs synchronously, and results are wrapped in completed tasks.
 */
using Elvelio.Tools.Media;
using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Storage.Streaming;

namespace Elvelio.Tools.Storage.Local;

/// <summary>
///     Stores your dataset inside a specific folder.
/// </summary>
/// <seealso cref="ApplicationDataLocalStorage" />
/// <seealso cref="TemporaryDataLocalStorage" />
public class LocalStorage(string? baseDirectory = null) : ILocalStorage
{
    /// <summary>
    ///     The directory which was specified as an input for root-folder.
    /// </summary>
    public string Root { get; } = baseDirectory ?? string.Empty;

    /// <inheritdoc />
    public virtual string Name => $"{nameof(LocalStorage)} ({Root})";

    /// <inheritdoc />
    public IStreamReference? GetReadableStreamReference(FilePath filePath)
    {
        var fileLocation = GetFileLocation(filePath);

        // A missing file yields null rather than an exception, and ReadAsync passes that on as a
        // null result.
        if (!File.Exists(fileLocation)) {
            return null;
        }

        // The stream stays open inside the returned reference for the caller to dispose.
        var fileStream = new FileStream(fileLocation, FileMode.Open, FileAccess.Read);

        return new StreamReference(fileLocation, fileStream);
    }

    /// <inheritdoc />
    public Task<IEnumerable<FilePath>> ListAsync(FilePath path)
    {
        var fullPath = GetFileLocation(path);

        // Only files directly inside the folder are listed, each made relative to Root and turned
        // back into a FilePath. The query runs lazily when enumerated, and a missing folder gives
        // an empty list.
        var entries = !Directory.Exists(fullPath)
            ? new List<FilePath>()
            : Directory.EnumerateFiles(fullPath)
                .Select(file => OperatingSystemBasedFilePath.ToFilePath(Path.GetRelativePath(Path.Join(Root, "."), file)));

        return Task.FromResult(entries);
    }

    /// <inheritdoc />
    public Task<IStoredObject?> ReadAsync(FilePath path)
    {
        var streamReference = GetReadableStreamReference(path);

        if (streamReference == null) {
            return Task.FromResult<IStoredObject?>(null);
        }

        var lastModified = File.GetLastWriteTime(streamReference.Path);

        return Task.FromResult<IStoredObject?>(new StoredObject(streamReference.Path, streamReference.Stream, lastModified));
    }

    /// <inheritdoc />
    public IStreamReference GetWritableStreamReference(FilePath filePath)
    {
        var fileLocation = GetFileLocation(filePath);

        var directory = Path.GetDirectoryName(fileLocation);
        // Parent folders are created first, so a nested path such as a/b/c.txt can be written into
        // an empty Root.
        if ((directory is not null) && !Path.Exists(directory)) {
            Directory.CreateDirectory(directory);
        }

        // FileMode.Create truncates an existing file, so a write replaces its old content.
        var fileStream = new FileStream(fileLocation, FileMode.Create, FileAccess.Write);

        return new StreamReference(fileLocation, fileStream);
    }

    /// <inheritdoc />
    public async Task<IStoredObjectReference> WriteAsync(IStorageObject storageObject)
    {
        // await using closes the file stream before the reference is returned, so the bytes are
        // written by then.
        await using var reference = GetWritableStreamReference(storageObject.Path);

        await using var stream = new MemoryStream(storageObject.Data);
        await stream.CopyToAsync(reference.Stream);

        return new StoredObjectReference(reference.Path);
    }

    /// <inheritdoc />
    public Task<IStoredObjectReference> WriteAsync(FilePath path, BinaryData data) => WriteAsync(new StorageObject(path, data));

    /// <inheritdoc />
    public Task WriteAsync(FilePath path)
    {
        var fileLocation = GetFileLocation(path);

        // If a file already sits at this path, nothing is created.
        if (!Path.Exists(fileLocation)) {
            Directory.CreateDirectory(fileLocation);
        }

        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public Task<bool> ExistsAsync(FilePath path) => Task.FromResult(Path.Exists(GetFileLocation(path)));

    /// <inheritdoc />
    public Task<string> GetAbsolutePath(FilePath path) => Task.FromResult(Path.GetFullPath(GetFileLocation(path)));

    /// <inheritdoc />
    public Task DeleteAsync(FilePath path)
    {
        var fileLocation = GetFileLocation(path);

        // Both checks run, so the path is removed whether it names a file or a folder; folders go
        // recursively, and a missing path is a no-op.
        if (File.Exists(fileLocation)) {
            File.Delete(fileLocation);
        }

        if (Directory.Exists(fileLocation)) {
            Directory.Delete(fileLocation, true);
        }

        return Task.CompletedTask;
    }

    private string GetFileLocation(FilePath path)
    {
        // A null path resolves to Root itself.
        if (path == null) {
            return Root;
        }

        var systemBasedPath = (string)new OperatingSystemBasedFilePath(path);
        // Path.Join only concatenates, so with an empty Root the converted path stands on its own.
        return Path.Join(Root, systemBasedPath);
    }
}
