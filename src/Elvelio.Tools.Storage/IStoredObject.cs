using Elvelio.Tools.Media;

namespace Elvelio.Tools.Storage;

/// <summary>
/// A stored item with its bytes and last update time, beyond just its path.
/// </summary>
public interface IStoredObject : IStoredObjectReference
{
    /// <summary>
    ///     Binary representation of the blob item
    /// </summary>
    BinaryData Data { get; }

    /// <summary>
    ///     When the item was last updated
    /// </summary>
    DateTime UpdatedAt { get; }
}
