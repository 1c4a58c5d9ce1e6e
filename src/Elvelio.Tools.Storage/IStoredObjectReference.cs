namespace Elvelio.Tools.Storage;

/// <summary>
/// Identifies a stored item by its path only, without its data.
/// </summary>
public interface IStoredObjectReference
{
    /// <summary>
    ///     Path of the blog from the base URL
    /// </summary>
    /// <remarks>
    ///     Represented by "/" for folder separations
    /// </remarks>
    string Path { get; }
}
