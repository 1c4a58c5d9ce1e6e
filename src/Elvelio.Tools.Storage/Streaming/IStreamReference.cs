/*
 * A path paired with an open stream. Disposing the reference releases that stream.
 */
namespace Elvelio.Tools.Storage.Streaming;

public interface IStreamReference : IStoredObjectReference, IDisposable, IAsyncDisposable
{
    Stream Stream { get; }
}
