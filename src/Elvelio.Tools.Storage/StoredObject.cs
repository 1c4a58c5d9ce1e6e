/*
 * Result of a storage read. It holds the path, the full content in memory and the last-update
 * time.
 */
using Elvelio.Tools.Generics.Domain;
using Elvelio.Tools.Media;

namespace Elvelio.Tools.Storage;

public class StoredObject : Value, IStoredObject
{
    public StoredObject(string name, byte[] data, DateTime updatedAt)
    {
        Path = name;
        Data = data;
        UpdatedAt = updatedAt;
    }

    /// <summary>
    /// The stream is read to its end and then disposed by ReadFromStream. Ownership therefore
    /// passes to this object, and the caller must not reuse the stream.
    /// </summary>
    public StoredObject(string name, Stream data, DateTime updatedAt)
    {
        Path = name;
        Data = ReadFromStream(data);
        UpdatedAt = updatedAt;
    }

    public string Path { get; }

    public BinaryData Data { get; }

    public DateTime UpdatedAt { get; }

    /// <summary>
    /// Equality uses Path and UpdatedAt but ignores Data. Two reads of an unchanged file compare
    /// equal.
    /// </summary>
    public override IEnumerable<object> GetEqualityComponents()
    {
        yield return Path;
        yield return UpdatedAt;
    }

    private static byte[] ReadFromStream(Stream data)
    {
        using var memory = new MemoryStream();

        using (var stream = data)
        {
            stream.CopyTo(memory);
        }

        return memory.ToArray();
    }
}
