/*
 * Exercises the storage library: the folder-rooted local storage, the application-data and
 * temporary storages, the Copy and Move builders in buffered and streaming forms, the logging
 * decorator, and a single-file adapter over batch calls. Tests that write local files do so under
 * a fresh temporary root. xUnit creates one class instance per test, so each test gets its own
 * root, and Dispose deletes it recursively.
 */
using System.Text;
using Elvelio.Tools.Media;
using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Observability.Logging;
using Elvelio.Tools.Observability.Tracing;
using Elvelio.Tools.Storage;
using Elvelio.Tools.Storage.Local;
using Elvelio.Tools.Storage.Logging.Decorators;
using LocalStorage = Elvelio.Tools.Storage.Local.LocalStorage;

namespace Paprika.Application.Installer.Tests;

public sealed class StorageTests : IDisposable
{
    private readonly string root = Directory.CreateTempSubdirectory("paprika-storage-").FullName;

    public void Dispose() => Directory.Delete(root, true);

    /// <summary>
    /// Each storage is rooted in its own subfolder, so a source and a target in one test keep
    /// separate files under identical relative paths.
    /// </summary>
    private LocalStorage Local(string folder) => new(Path.Combine(root, folder));

    private static FilePath Slot => new("slots", "slot.json");

    private static byte[] Bytes(string text) => Encoding.UTF8.GetBytes(text);

    [Fact]
    public async Task LocalStorage_WritesReadsListsStreamsAndDeletes()
    {
        var storage = Local("local");

        // The write creates the missing slots folder. The reference it returns holds the file's
        // absolute path, as the next assertions check.
        var reference = await storage.WriteAsync(Slot, Bytes("{}"));
        var absolute = await storage.GetAbsolutePath(Slot);

        Assert.Equal(Path.Combine(root, "local", "slots", "slot.json"), absolute);
        Assert.Equal(absolute, reference.Path);
        Assert.True(await storage.ExistsAsync(Slot));
        // ReadAsync returns null for a missing file, hence the null-forgiving operator.
        Assert.Equal(Bytes("{}"), (byte[])(await storage.ReadAsync(Slot))!.Data);
        // Listing a folder yields paths relative to the storage root that equal the FilePath used
        // to write them, so a listed path can be read back directly.
        var listed = Assert.Single(await storage.ListAsync("slots"));
        Assert.Equal(Slot, listed);
        Assert.Equal(Bytes("{}"), (byte[])(await storage.ReadAsync(listed))!.Data);

        // Disposing the writable reference at the end of this block completes the write before the
        // next block opens the same file for reading.
        await using (var writable = storage.GetWritableStreamReference(new FilePath("slots", "other.json")))
        {
            await writable.Stream.WriteAsync(Bytes("[1]"));
        }
        await using (var readable = storage.GetReadableStreamReference(new FilePath("slots", "other.json")))
        {
            Assert.Equal("[1]", await new StreamReader(readable.Stream).ReadToEndAsync());
        }

        await storage.DeleteAsync(Slot);
        Assert.False(await storage.ExistsAsync(Slot));
        Assert.Null(await storage.ReadAsync(Slot));
        // The stream variant also reports a missing file with null instead of throwing.
        Assert.Null(storage.GetReadableStreamReference(Slot));

        // A path written with no data lists as empty. Deleting a folder path removes the folder
        // itself, and listing a folder that does not exist returns empty rather than throwing.
        await storage.WriteAsync(new FilePath("empty"));
        Assert.Empty(await storage.ListAsync("empty"));
        await storage.DeleteAsync("slots");
        Assert.False(Directory.Exists(Path.Combine(root, "local", "slots")));
        Assert.Empty(await storage.ListAsync("missing"));
    }

    [Fact]
    public async Task ApplicationDataAndTemporaryStorages_LiveUnderTheirSystemFolders()
    {
        // A random name avoids clashing with files already in the user's real system folders.
        var name = Guid.NewGuid().ToString("N") + ".bin";
        ILocalStorage[] storages = [new ApplicationDataLocalStorage(), new TemporaryDataLocalStorage()];
        string[] folders = [Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Path.GetTempPath()];

        for (var index = 0; index < storages.Length; index++)
        {
            // Records whether the root existed before the write. Cleanup then removes only what
            // the test created: the file, or the whole root through an empty FilePath.
            var existed = Directory.Exists(storages[index].Root);
            await storages[index].WriteAsync(name, Bytes("x"));
            try
            {
                Assert.StartsWith(Path.GetFullPath(folders[index]), await storages[index].GetAbsolutePath(name));
                // The storage's Name includes its root folder path.
                Assert.Contains(storages[index].Root, storages[index].Name);
                Assert.Equal(Bytes("x"), (byte[])(await storages[index].ReadAsync(name))!.Data);
            }
            finally
            {
                await storages[index].DeleteAsync(existed ? name : new FilePath());
            }
        }
    }

    [Fact]
    public async Task CopyAndMove_BufferedAndStreaming_CarryTheData()
    {
        var source = Local("source");
        var target = Local("target");
        await source.WriteAsync(Slot, Bytes("slot"));

        // From reads the whole file into memory, while FromStream copies through streams. Neither
        // form touches the source, and To's second argument gives the target file a new name.
        await Storage.Copy(Slot).From(source).To(target, "copy.json");
        await Storage.Copy(Slot).FromStream(source).To(target, "streamed.json");
        Assert.True(await source.ExistsAsync(Slot));

        // Move without a name keeps the same path in the target and removes the source file. The
        // streamed move then carries it back under a new name.
        await Storage.Move(Slot).From(source).To(target);
        Assert.False(await source.ExistsAsync(Slot));
        await Storage.Move(Slot).FromStream(target).To(source, "back.json");
        Assert.False(await target.ExistsAsync(Slot));

        foreach (var (storage, path) in new[] { (target, (FilePath)"copy.json"), (target, "streamed.json"), (source, "back.json") })
        {
            Assert.Equal(Bytes("slot"), (byte[])(await storage.ReadAsync(path))!.Data);
        }
    }

    [Fact]
    public async Task CopyOfAMissingFile_ThrowsAndLeavesTheTargetAlone()
    {
        var source = Local("source");
        var target = Local("target");
        await target.WriteAsync(Slot, Bytes("kept"));

        // All four builder forms throw FileNotFoundException for a missing source, and none of
        // them overwrites the existing target file at the same path.
        await Assert.ThrowsAsync<FileNotFoundException>(() => Storage.Copy(Slot).From(source).To(target));
        await Assert.ThrowsAsync<FileNotFoundException>(() => Storage.Move(Slot).From(source).To(target));
        await Assert.ThrowsAsync<FileNotFoundException>(() => Storage.Copy(Slot).FromStream(source).To(target));
        await Assert.ThrowsAsync<FileNotFoundException>(() => Storage.Move(Slot).FromStream(source).To(target));

        Assert.Equal(Bytes("kept"), (byte[])(await target.ReadAsync(Slot))!.Data);
    }

    [Fact]
    public async Task LoggingStorage_LogsEachOperationWithItsParameters()
    {
        var local = Local("logged");
        // The decorator wraps the local storage, logs through a Serilog-based logger named
        // STORAGE, and takes a tracer. Its lines are read back from the captured console output.
        var storage = new LoggingStorage(local, new SerilogBasedLoggerFactory(new SerilogConfigurationFactory()).Build("STORAGE"), new Tracer());
        // Logged paths join the segments with the platform separator, so the expected text is
        // built the same way.
        var path = Path.Combine("slots", "slot.json");

        var output = ToolsTests.CaptureConsole(() =>
        {
            // The calls are blocked on inside the capture callback, so every log line is written
            // before capture ends.
            storage.WriteAsync(Slot, Bytes("abc")).Wait();
            Assert.Equal(Bytes("abc"), (byte[])storage.ReadAsync(Slot).Result!.Data);
            storage.DeleteAsync(Slot).Wait();
        });

        // The decorator reports the wrapped storage's name, and the delete reached the real files.
        Assert.Equal(local.Name, storage.Name);
        Assert.False(await local.ExistsAsync(Slot));
        Assert.Contains($"Writing file {path} with 3 byte(s) using {local.Name}", output);
        Assert.Contains($"Wrote file {path} using {local.Name} to {Path.Combine(local.Root, path)}", output);
        Assert.Contains($"Reading file {path} using {local.Name}", output);
        Assert.Contains($"Read file {path} with 3 byte(s) using {local.Name}", output);
        Assert.Contains($"Deleting file {path} using {local.Name}", output);
        Assert.Contains($"Deleted file {path} using {local.Name}", output);
    }

    /// <summary>
    /// Implements only the batch read, write and delete, over an in-memory dictionary. The
    /// single-file calls in the test can therefore work only through the base class routing them
    /// into these batch methods.
    /// </summary>
    private class MemoryBatchStorage : SimpleStorageFromBatchStorage
    {
        public readonly Dictionary<FilePath, byte[]> Files = new();

        public override string Name => "memory";

        /// <summary>
        /// Paths absent from the dictionary are skipped. A missing file then yields an empty batch,
        /// which the single-file read turns into null, as the test checks after the delete.
        /// </summary>
        public override Task<IEnumerable<IStoredObject>> ReadAsync(IEnumerable<FilePath> paths) =>
            Task.FromResult(paths.Where(Files.ContainsKey).Select(path => (IStoredObject)new StoredObject(string.Join('/', path), Files[path], DateTime.UtcNow)).ToList().AsEnumerable());

        public override Task<IEnumerable<IStoredObjectReference>> WriteAsync(IEnumerable<IStorageObject> storageObjects)
        {
            var references = new List<IStoredObjectReference>();
            foreach (var storageObject in storageObjects)
            {
                Files[storageObject.Path] = storageObject.Data;
                // References are the path's segments joined with '/', for example slots/slot.json.
                references.Add(new StoredObjectReference(string.Join('/', storageObject.Path)));
            }

            return Task.FromResult<IEnumerable<IStoredObjectReference>>(references);
        }

        public override Task DeleteAsync(IEnumerable<FilePath> paths)
        {
            // Removing a path that is not present does nothing.
            foreach (var path in paths) Files.Remove(path);
            return Task.CompletedTask;
        }
    }

    [Fact]
    public async Task SimpleStorage_ServesSingleFilesThroughTheBatchCalls()
    {
        var storage = new MemoryBatchStorage();

        Assert.Equal("slots/slot.json", (await storage.WriteAsync(Slot, Bytes("a"))).Path);
        Assert.Equal(Bytes("a"), (byte[])(await storage.ReadAsync(Slot))!.Data);
        await storage.DeleteAsync(Slot);
        Assert.Null(await storage.ReadAsync(Slot));
    }
}
