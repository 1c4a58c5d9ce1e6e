using Elvelio.Tools.Media.Paths;

namespace Elvelio.Tools.Storage;

/// <summary>
/// Batch counterpart of IStorage; SimpleStorageFromBatchStorage builds the single-item calls on top
/// of these three.
/// </summary>
public interface IBatchStorage : IStorage
{
    /// <summary>
    ///     Reads the stored objects of all provided <paramref name="paths" />
    /// </summary>
    /// <param name="paths">The paths to read from</param>
    /// <returns>A collection of <see cref="IStoredObject" /> references</returns>
    Task<IEnumerable<IStoredObject>> ReadAsync(IEnumerable<FilePath> paths);

    /// <summary>
    ///     Writes all provided <paramref name="storageObjects" /> and returns their <see cref="IStoredObjectReference" />
    /// </summary>
    /// <param name="storageObjects">The objects to write</param>
    /// <returns>A collection of <see cref="IStoredObjectReference" /> references</returns>
    Task<IEnumerable<IStoredObjectReference>> WriteAsync(IEnumerable<IStorageObject> storageObjects);

    /// <summary>
    ///     Deletes all stored objects at the provided <paramref name="paths" />
    /// </summary>
    /// <param name="paths">The locations of the blobs to delete</param>
    Task DeleteAsync(IEnumerable<FilePath> paths);
}
