/*
 * Base for storages that implement only the batch operations. Each single-item read, write and
 * delete wraps its argument in a one-element collection and calls the abstract batch method, so a
 * subclass supplies just Name and the three batch members.
 */
using Elvelio.Tools.Media;
using Elvelio.Tools.Media.Paths;

namespace Elvelio.Tools.Storage;

public abstract class SimpleStorageFromBatchStorage : IBatchStorage
{
    public abstract string Name { get; }

    public async Task<IStoredObject?> ReadAsync(FilePath path)
    {
        // A batch read that returns nothing, for example for a missing path, becomes null here.
        return (await ReadAsync([path])).FirstOrDefault();
    }

    public async Task<IStoredObjectReference> WriteAsync(IStorageObject storageObject)
    {
        // First throws InvalidOperationException if the batch write returns an empty collection.
        return (await WriteAsync([storageObject])).First();
    }

    public Task<IStoredObjectReference> WriteAsync(FilePath path, BinaryData data)
    {
        return WriteAsync(new StorageObject(path, data));
    }

    public Task DeleteAsync(FilePath path)
    {
        return DeleteAsync([path]);
    }

    public abstract Task<IEnumerable<IStoredObject>> ReadAsync(IEnumerable<FilePath> paths);

    public abstract Task<IEnumerable<IStoredObjectReference>> WriteAsync(IEnumerable<IStorageObject> storageObjects);

    public abstract Task DeleteAsync(IEnumerable<FilePath> paths);
}
