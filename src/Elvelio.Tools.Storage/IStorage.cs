using Elvelio.Tools.Media;
using Elvelio.Tools.Media.Paths;

namespace Elvelio.Tools.Storage;

/// <summary>
/// Base contract that LoggingStorage wraps and the copy and move helpers use.
/// </summary>
public interface IStorage
{
    /// <summary>
    ///     Friendly name of a given <see cref="IStorage" />
    /// </summary>
    string Name { get; }

    /// <summary>
    ///     Reads the stored object of a given name
    /// </summary>
    /// <param name="filePath">Location of file being read</param>
    /// <returns><see cref="IStoredObject" /> result</returns>
    Task<IStoredObject?> ReadAsync(FilePath filePath);

    /// <summary>
    ///     Writes a given <see cref="IStorageObject" /> and returns to you a <see cref="IStoredObjectReference" />
    /// </summary>
    /// <param name="storageObject">Item to write</param>
    /// <returns><see cref="IStoredObjectReference" /> result</returns>
    Task<IStoredObjectReference> WriteAsync(IStorageObject storageObject);

    /// <summary>
    ///     Writes data to the specified <paramref name="path" />
    /// </summary>
    /// <param name="path">Location to write the data to</param>
    /// <param name="data">Data to write</param>
    /// <returns><see cref="IStoredObjectReference" /> result</returns>
    Task<IStoredObjectReference> WriteAsync(FilePath path, BinaryData data);

    /// <summary>
    ///     Deletes the stored object of a given path
    /// </summary>
    /// <param name="filePath">Location of blog we need to delete</param>
    Task DeleteAsync(FilePath filePath);
}
