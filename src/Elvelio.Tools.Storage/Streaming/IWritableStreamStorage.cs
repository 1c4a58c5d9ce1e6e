/*
 * Storage that can open a stream to write a file at a given path.
 */
using Elvelio.Tools.Media.Paths;

namespace Elvelio.Tools.Storage.Streaming;

public interface IWritableStreamStorage
{
    IStreamReference GetWritableStreamReference(FilePath filePath);
}
