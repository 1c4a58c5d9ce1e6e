/*
 * Pairs a target path with the bytes to write there. It is the input to storage writes.
 */
using Elvelio.Tools.Generics.Domain;
using Elvelio.Tools.Media;
using Elvelio.Tools.Media.Paths;

namespace Elvelio.Tools.Storage;

public class StorageObject : Value, IStorageObject
{
    public StorageObject(FilePath filePath, BinaryData data)
    {
        Path = filePath;
        Data = data;
    }

    /// <summary>
    /// Copies the stream from its current position to its end into memory. The caller still owns
    /// the stream, and it is not disposed here.
    /// </summary>
    public StorageObject(FilePath filePath, Stream data)
    {
        using var memory = new MemoryStream();
        data.CopyTo(memory);

        Path = filePath;
        Data = memory.ToArray();
    }

    public BinaryData Data { get; }

    public FilePath Path { get; }

    /// <summary>
    /// Equality uses Path alone. Two objects with the same path but different data compare equal.
    /// </summary>
    public override IEnumerable<object> GetEqualityComponents()
    {
        yield return Path;
    }
}
