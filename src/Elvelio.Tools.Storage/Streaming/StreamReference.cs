/*
 * Pairs a path with a stream. Disposing it, synchronously or asynchronously, disposes the wrapped
 * stream, so the reference owns the stream.
 */
namespace Elvelio.Tools.Storage.Streaming;

public class StreamReference : IStreamReference
{
    public StreamReference(string path, Stream stream)
    {
        Path = path;
        Stream = stream;
    }

    public string Path { get; }

    public Stream Stream { get; }

    public async ValueTask DisposeAsync()
    {
        GC.SuppressFinalize(this);
        // A second dispose is forwarded to the stream again. Whether that is harmless depends on
        // the stream type.
        await Stream.DisposeAsync();
    }

    public void Dispose()
    {
        GC.SuppressFinalize(this);
        Stream.Dispose();
    }
}
