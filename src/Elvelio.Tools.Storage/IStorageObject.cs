using Elvelio.Tools.Generics.Domain;
using Elvelio.Tools.Media;
using Elvelio.Tools.Media.Paths;

namespace Elvelio.Tools.Storage;

/// <summary>
/// Equality comes from the implementation; StorageObject compares by Path alone and ignores Data.
/// </summary>
public interface IStorageObject : IValue
{
    /// <summary>
    ///     Path to write to
    /// </summary>
    /// <remarks>
    ///     Folders are separated by "/"
    /// </remarks>
    FilePath Path { get; }

    /// <summary>
    ///     Binary data representation of the item
    /// </summary>
    BinaryData Data { get; }
}
