using Elvelio.Tools.Media.Paths;

namespace Elvelio.Tools.Storage;

/// <summary>
/// Kept apart from IStorage, so an IStorage does not have to support listing.
/// </summary>
public interface IListStorage
{
    /// <summary>
    ///     List files and directories in the target path
    /// </summary>
    /// <param name="path">Directory whose contents you want to retrieve</param>
    Task<IEnumerable<FilePath>> ListAsync(FilePath path);
}
