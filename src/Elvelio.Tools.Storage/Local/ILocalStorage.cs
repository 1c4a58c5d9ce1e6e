using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Storage.Streaming;

namespace Elvelio.Tools.Storage.Local;

/// <summary>
///     Represents storage on the device.
/// </summary>
public interface ILocalStorage : IStorage, IWritableStreamStorage, IReadableStreamStorage, IListStorage
{
    /// <summary>
    ///     The root directory for the local storage.
    /// </summary>
    string Root { get; }

    /// <summary>
    ///     Creates a directory.
    /// </summary>
    /// <param name="path">The file path of the to create directory.</param>
    Task WriteAsync(FilePath path);

    /// <summary>
    ///     Checks if a file exists.
    /// </summary>
    /// <param name="path">The path of the file to check.</param>
    Task<bool> ExistsAsync(FilePath path);

    /// <summary>
    ///     Gets the absolute path, of the file at the <paramref name="path" />, seen from the hard drive.
    /// </summary>
    /// <param name="path">The path of the file to get the absolute path of.</param>
    Task<string> GetAbsolutePath(FilePath path);
}
