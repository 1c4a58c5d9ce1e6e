/*
 * First step of a fluent move, holding the source path. It hands off to a whole-object or
 * streaming move target.
 */
using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Storage.Streaming;

namespace Elvelio.Tools.Storage.Utilities;

public class MoveSource
{
    private readonly FilePath path;

    public MoveSource(FilePath path)
    {
        this.path = path;
    }

    public MoveTarget From(IStorage sourceStorage)
    {
        return new MoveTarget(path, sourceStorage);
    }

    /// <summary>
    /// A streaming move needs the source to be readable as a stream and also an IStorage, because
    /// DeleteAsync is needed to remove the original.
    /// </summary>
    public MoveTargetStreaming<TStorage> FromStream<TStorage>(TStorage sourceStorage)
        where TStorage : IStorage, IReadableStreamStorage
    {
        return new MoveTargetStreaming<TStorage>(path, sourceStorage);
    }
}
