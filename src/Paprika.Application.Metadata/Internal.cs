/*
 * Owns the one metadata folder under the user's application data directory. A shared storage
 * object and a file watcher both point at it, and building the watcher creates the folder if
 * needed, so units can subscribe before anything is written. Clear empties the folder in place,
 * and Backup copies its whole tree to a sibling folder.
 */
using Elvelio.Tools.Storage.Local;

namespace Paprika.Application.Metadata;

internal static class Internal
{
    public static readonly LocalStorage Storage = new(ConstantsDirectoryPath); 
    
    /// <summary>
    /// Built through GetDefaultWatcher so the folder exists first, because FileSystemWatcher
    /// rejects a path that does not exist.
    /// </summary>
    public static readonly FileSystemWatcher Watcher = GetDefaultWatcher();

    private const string ConstantsDirectoryName = "Paprika";
    
    public static string ApplicationDataDirectory => Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

    public static string ConstantsDirectoryPath => Path.Combine(ApplicationDataDirectory, ConstantsDirectoryName);

    private static FileSystemWatcher GetDefaultWatcher()
    {
        if (!Directory.Exists(ConstantsDirectoryPath))
        {
            Directory.CreateDirectory(ConstantsDirectoryPath);
        }

        return new FileSystemWatcher(ConstantsDirectoryPath)
        {
            Filter = "*.*",
            EnableRaisingEvents = true,
            IncludeSubdirectories = true
        };
    }
    
    /// <summary>
    /// Deletes the folder's files and subdirectories but keeps the folder itself, so the watcher
    /// pointed at it keeps a valid path.
    /// </summary>
    public static void Clear()
    {
        if (!Directory.Exists(ConstantsDirectoryPath))
        {
            return;
        }

        foreach (var file in Directory.GetFiles(ConstantsDirectoryPath))
        {
            File.Delete(file);
        }

        foreach (var directory in Directory.GetDirectories(ConstantsDirectoryPath))
        {
            Directory.Delete(directory, true);
        }
    }

    public static void Backup(Guid backupId)
    {
        if (!Directory.Exists(ConstantsDirectoryPath))
        {
            return;
        }

        // The N format writes 32 hex digits with no hyphens, so each backup id gets its own folder
        // beside the metadata folder rather than inside the tree being copied.
        var backupDirectoryName = $"{ConstantsDirectoryName}.Backup.{backupId:N}";
        var backupDirectoryPath = Path.Combine(ApplicationDataDirectory, backupDirectoryName);

        CopyDirectory(ConstantsDirectoryPath, backupDirectoryPath);
    }

    /// <summary>
    /// Recursive copy. Files already at the destination are overwritten, so a second backup with
    /// the same id refreshes the earlier one.
    /// </summary>
    private static void CopyDirectory(string sourceDirectory, string destinationDirectory)
    {
        Directory.CreateDirectory(destinationDirectory);

        foreach (var sourcePath in Directory.GetFiles(sourceDirectory))
        {
            var destinationPath = Path.Combine(destinationDirectory, Path.GetFileName(sourcePath));
            File.Copy(sourcePath, destinationPath, true);
        }

        foreach (var sourceSubdirectory in Directory.GetDirectories(sourceDirectory))
        {
            var destinationSubdirectory = Path.Combine(destinationDirectory, Path.GetFileName(sourceSubdirectory));
            CopyDirectory(sourceSubdirectory, destinationSubdirectory);
        }
    }
}
