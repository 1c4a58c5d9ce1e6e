/*
 * Moves a file by reusing CopyTarget and then deleting the source.
 */
using Elvelio.Tools.Media.Paths;

namespace Elvelio.Tools.Storage.Utilities;

public class MoveTarget
{
    private readonly FilePath sourceFilePath;
    private readonly IStorage sourceStorage;

    public MoveTarget(FilePath sourceFilePath, IStorage sourceStorage)
    {
        this.sourceFilePath = sourceFilePath;
        this.sourceStorage = sourceStorage;
    }

    public async Task<IStoredObjectReference> To(IStorage targetStorage, FilePath? targetFilePath = null)
    {
        // Target path defaulting and the missing-file exception both come from CopyTarget.
        var copyTask = new CopyTarget(sourceFilePath, sourceStorage);

        var reference = await copyTask.To(targetStorage, targetFilePath);

        // The delete runs only after the copy succeeds. If the copy throws, the source is left in
        // place.
        await sourceStorage.DeleteAsync(sourceFilePath);

        return reference;
    }
}
