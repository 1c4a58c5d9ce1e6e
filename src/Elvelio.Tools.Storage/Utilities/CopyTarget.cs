/*
 * Copies one file by reading it fully into memory from the source storage and writing it to the
 * target storage.
 */
using Elvelio.Tools.Media.Paths;

namespace Elvelio.Tools.Storage.Utilities;

public class CopyTarget
{
    private readonly FilePath sourceFilePath;
    private readonly IStorage sourceStorage;

    public CopyTarget(FilePath sourceFilePath, IStorage sourceStorage)
    {
        this.sourceFilePath = sourceFilePath;
        this.sourceStorage = sourceStorage;
    }

    public async Task<IStoredObjectReference> To(IStorage targetStorage, FilePath? targetFilePath = null)
    {
        // If no target path is given, the file keeps the same path in the target storage.
        var path = targetFilePath ?? sourceFilePath;

        var storedObject = await sourceStorage.ReadAsync(sourceFilePath);

        // A missing source throws before anything is written to the target.
        if (storedObject is null)
        {
            throw new FileNotFoundException("Couldn't find source file to complete copy operation");
        }

        // The returned reference is whatever the target storage reports for the written path.
        return await targetStorage.WriteAsync(path, storedObject.Data);
    }
}
