/*
 * Storage that can open a stream for reading a file instead of loading it whole.
 */
using Elvelio.Tools.Media.Paths;

namespace Elvelio.Tools.Storage.Streaming;

public interface IReadableStreamStorage
{
    IStreamReference GetReadableStreamReference(FilePath filePath);
}
