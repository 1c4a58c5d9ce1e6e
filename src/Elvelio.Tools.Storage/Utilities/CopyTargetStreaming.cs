/*
 * Copies one file by opening a read stream on the source and a write stream on the target, then
 * piping one into the other. The file is never held whole in memory.
 */
using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Storage.Streaming;

namespace Elvelio.Tools.Storage.Utilities;

public class CopyTargetStreaming
{
    private readonly FilePath sourceFilePath;
    private readonly IReadableStreamStorage sourceStorage;

    public CopyTargetStreaming(FilePath sourceFilePath, IReadableStreamStorage sourceStorage)
    {
        this.sourceFilePath = sourceFilePath;
        this.sourceStorage = sourceStorage;
    }

    public async Task<IStoredObjectReference> To(IWritableStreamStorage targetStorage,
                                                 FilePath? targetFilePath = null)
    {
        // The target path defaults to the source path when none is given.
        var path = targetFilePath ?? sourceFilePath;
        // Await using disposes this reference, and so its stream, when the method ends. The
        // writable reference is declared later, so it is disposed first.
        await using var readableReference = sourceStorage.GetReadableStreamReference(sourceFilePath);

        // A source that returns no reference is treated as a missing file. The exception is thrown
        // before any target stream is opened.
        if (readableReference is null)
        {
            throw new FileNotFoundException("Couldn't find source file to complete copy operation");
        }

        await using var writableReference = targetStorage.GetWritableStreamReference(path);
        // Data is copied from the source stream's current position to its end.
        await readableReference.Stream.CopyToAsync(writableReference.Stream);

        // The returned reference carries the path reported by the target's writable reference.
        // Both streams are disposed after this value is built.
        return new StoredObjectReference(writableReference.Path);
    }
}
