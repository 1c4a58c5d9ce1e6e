/*
 * First step of a fluent copy, holding the source path. From selects a copy that loads the whole
 * object through IStorage. FromStream selects a stream-to-stream copy.
 */
using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Storage.Streaming;

namespace Elvelio.Tools.Storage.Utilities;

public class CopySource
{
    private readonly FilePath path;

    public CopySource(FilePath path)
    {
        this.path = path;
    }

    public CopyTarget From(IStorage sourceStorage)
    {
        return new CopyTarget(path, sourceStorage);
    }

    /// <summary>
    /// The streaming branch only needs read access on the source. The target's stream support is
    /// checked later, in To.
    /// </summary>
    public CopyTargetStreaming FromStream(IReadableStreamStorage sourceStorage)
    {
        return new CopyTargetStreaming(path, sourceStorage);
    }
}
