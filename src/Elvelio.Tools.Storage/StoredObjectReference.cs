/*
 * Plain holder for the path that a storage reports for a written or copied object.
 */
namespace Elvelio.Tools.Storage;

public class StoredObjectReference : IStoredObjectReference
{
    public StoredObjectReference(string path)
    {
        Path = path;
    }

    public string Path { get; }
}
