/*
 * Streaming counterpart of MoveTarget. It copies with CopyTargetStreaming and then deletes the
 * source through the source's IStorage side.
 */
using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Storage.Streaming;

namespace Elvelio.Tools.Storage.Utilities;

public class MoveTargetStreaming<TSourceStorage>
    where TSourceStorage : IStorage, IReadableStreamStorage
{
    private readonly FilePath sourceFilePath;
    private readonly TSourceStorage sourceStorage;

    public MoveTargetStreaming(FilePath sourceFilePath, TSourceStorage sourceStorage)
    {
        this.sourceFilePath = sourceFilePath;
        this.sourceStorage = sourceStorage;
    }

    public async Task<IStoredObjectReference> To(IWritableStreamStorage targetStorage,
                                                 FilePath? targetFilePath = null)
    {
        // The copy handles the default target path and throws FileNotFoundException when the
        // source is missing.
        var copyTask = new CopyTargetStreaming(sourceFilePath, sourceStorage);

        var reference = await copyTask.To(targetStorage, targetFilePath);

        // By this point the copy has returned and both stream references are disposed. The source
        // file is therefore deleted only after its read stream is closed. A failed copy skips the
        // delete.
        await sourceStorage.DeleteAsync(sourceFilePath);

        return reference;
    }
}
