/*
 * Exercises the metadata units against the real metadata folder under the test config home. It
 * checks that typed units round-trip their values and that a missing file reads as absent. It also
 * checks the default, time-cached and file-watching behaviours, that backup and clear copy then
 * empty the folder, that serial port bindings change through Update, and that the device lease
 * stamps a file. Every path a test writes is recorded with Track and deleted in Dispose, which
 * xUnit calls after each test because it creates a new instance per test.
 */
using System.IO.Compression;
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Parameters.Belravik;
using Paprika.Application.Metadata;
using Paprika.Application.Metadata.Models;
using Paprika.Application.Metadata.Units;
using Paprika.Application.Metadata.Units.Generics;
using Paprika.Vision.Core;

namespace Paprika.Application.Installer.Tests;

public sealed class MetadataTests : IDisposable
{
    /// <summary>
    /// Paths to delete when the test ends, either files or directories.
    /// </summary>
    private readonly List<string> created = [];

    /// <summary>
    /// A 32-hex-digit suffix keeps each unit's file distinct from every other test's.
    /// </summary>
    private string Name(string unit) => unit + Guid.NewGuid().ToString("N");

    private string Track(string path)
    {
        created.Add(path);
        return path;
    }

    /// <summary>
    /// Records the file path each unit resolves to in the metadata folder.
    /// </summary>
    private void Track<TData>(params IMetadataUnit<TData>[] units) => created.AddRange(units.Select(ApplicationMetadata.UnitPath));

    public void Dispose()
    {
        foreach (var path in created)
        {
            // Directories are removed with their contents; File.Delete does not throw when the
            // file is already gone.
            if (Directory.Exists(path)) Directory.Delete(path, true);
            else File.Delete(path);
        }
    }

    /// <summary>
    /// Subscribes before making the change, so the event cannot be raised before anyone listens.
    /// Values that do not match are skipped, TrySetResult ignores later matches, and the wait fails
    /// with a TimeoutException after 10 seconds. Asynchronous continuations keep the awaiting test
    /// code off the thread that raised the event.
    /// </summary>
    private static async Task<T> Next<T>(Action<Action<T>> subscribe, Func<T, bool> expected, Func<Task> change)
    {
        var received = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        subscribe(value => { if (expected(value)) received.TrySetResult(value); });
        await change();
        return await received.Task.WaitAsync(TimeSpan.FromSeconds(10));
    }

    [Fact]
    public async Task Metadata_StoresEachKindOfUnitInTheMetadataFolder()
    {
        var core = ApplicationMetadata.Core;
        // A fixed CreatedAt makes it possible to check that the timestamp survives the round trip
        // exactly.
        var parameters = new LineV1ApplianceParameters { Id = Guid.NewGuid(), CreatedAt = new DateTime(2025, 1, 2, 3, 4, 5, DateTimeKind.Utc), UpdatedAt = DateTime.UtcNow, Temperature = 37m, OxygenPercentage = 0.05m, CarbonDioxidePercentage = 0.06m };
        var customerId = Guid.NewGuid();
        using var zip = new MemoryStream();
        // The archive leaves the stream open and is disposed before ToArray, so the finished
        // archive, including its central directory, is read.
        using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
        {
            using var entry = new StreamWriter(archive.CreateEntry("units/paprika.service").Open());
            entry.Write("User=root");
        }
        var extracted = Track(Directory.CreateTempSubdirectory("paprika-firmware-").FullName);
        var model = new EnumFileMetadataUnit<ApplianceModelType>(Name("model"));
        var note = new TextFileMetadataUnit(Name("note"));
        // These are the shared real units, tracked so that their files are removed after the test.
        Track(core.ApplianceParameters);
        Track(core.CustomerId);
        Track(core.Installer, ApplicationMetadata.Security.PublicKey);
        Track(ApplicationMetadata.Vision.CalibrationPullOff);
        Track(ApplicationMetadata.Sentinel.SafeFocusRange);
        Track(model);
        Track(note);

        await core.ApplianceParameters.Set(parameters);
        await core.CustomerId.Set(customerId);
        await core.Installer.Set(zip.ToArray());
        await ApplicationMetadata.Security.PublicKey.Set([1, 2, 3]);
        await ApplicationMetadata.Vision.CalibrationPullOff.Set(1.25m);
        // Start is larger than end here, and Minimum still returns the smaller value, -2.5.
        await ApplicationMetadata.Sentinel.SafeFocusRange.Set(new ScalarRangeMetadata(4m, -2.5m));
        await model.Set(ApplianceModelType.LineV1);
        await note.Set("überprüft");
        // Unpacks the stored installer bytes into the tracked temporary folder.
        await core.Installer.ExtractTo(extracted);

        var read = Assert.IsType<LineV1ApplianceParameters>(await core.ApplianceParameters.Get());
        Assert.Equal((parameters.Id, parameters.CreatedAt, 37m, 0.05m, 0.06m), (read.Id, read.CreatedAt, read.Temperature, read.OxygenPercentage, read.CarbonDioxidePercentage));
        Assert.Equal(customerId, await core.CustomerId.Get());
        Assert.Equal([1, 2, 3], await ApplicationMetadata.Security.PublicKey.Get());
        Assert.Equal(1.25m, await ApplicationMetadata.Vision.CalibrationPullOff.Get());
        Assert.Equal(-2.5m, (await ApplicationMetadata.Sentinel.SafeFocusRange.Get()).Minimum());
        Assert.Equal(ApplianceModelType.LineV1, await model.Get());
        Assert.Equal("überprüft", await note.Get());
        Assert.Equal("User=root", File.ReadAllText(Path.Combine(extracted, "units", "paprika.service")));
        // The parameters file is named after its unit, with a yaml extension, under the Paprika
        // folder of the config home.
        Assert.True(File.Exists(Path.Combine(TestEnvironment.ConfigHome, "Paprika", "applianceParameters.yaml")));
        Assert.True(await core.CustomerId.Exists());
    }

    [Fact]
    public async Task Metadata_MissingFile_DoesNotExistAndCannotBeRead()
    {
        var unit = new NumberFileMetadataUnit(Name("missing"));

        Assert.False(await unit.Exists());
        // Reading a missing file throws; any exception type is accepted.
        await Assert.ThrowsAnyAsync<Exception>(() => unit.Get());
    }

    [Fact]
    public async Task DefaultUnit_WritesItsDefaultOnlyWhenMissing_AndResetsToIt()
    {
        var name = Name("range");
        var unit = new DefaultMetadataUnit<ScalarRangeMetadata>(new YamlFileMetadataUnit<ScalarRangeMetadata>(name), new(0m, 1m));
        Track(unit);
        // The file does not exist yet, so Get yields the default, with End 1.
        Assert.Equal(1m, (await unit.Get()).End);

        await unit.Set(new ScalarRangeMetadata(0m, 5m));
        var second = new DefaultMetadataUnit<ScalarRangeMetadata>(new YamlFileMetadataUnit<ScalarRangeMetadata>(name), new(0m, 9m));
        // A second wrapper with a different default reads the stored 5, because its default
        // applies only while the file is missing.
        Assert.Equal(5m, (await second.Get()).End);

        // Reset writes the first unit's default back, and the second wrapper sees it through the
        // shared file.
        await unit.Reset();
        Assert.Equal(1m, (await second.Get()).End);
    }

    [Fact]
    public async Task TimeCachedUnit_ServesItsCopyUntilItExpires()
    {
        var name = Name("cached");
        var file = new TextFileMetadataUnit(name);
        Track(file);
        var cached = new TimeCachedMetadataUnit<string>(TimeSpan.FromSeconds(1), new TextFileMetadataUnit(name));
        // The cache keeps an answer for one second, including a negative Exists.
        Assert.False(await cached.Exists());

        await file.Set("first");
        // Still false right after the file is written, because the earlier answer has not expired.
        Assert.False(await cached.Exists());
        await Task.Delay(1100);
        Assert.Equal("first", await cached.Get());

        await file.Set("second");
        // The change made directly to the file stays hidden until the one-second window passes.
        Assert.Equal("first", await cached.Get());
        await Task.Delay(1100);
        Assert.Equal("second", await cached.Get());

        // Setting through the cache writes to the file and refreshes the cached value at once.
        await cached.Set("third");
        Assert.Equal("third", await cached.Get());
        Assert.Equal("third", await file.Get());
    }

    [Fact]
    public async Task Units_RaiseUpdatedWhenTheirFileChanges()
    {
        var name = Name("watched");
        var yaml = new YamlFileMetadataUnit<ScalarRangeMetadata>(name);
        Track(yaml);

        // Writing the YAML file directly, not through Set, raises Updated with the parsed value;
        // the filter skips anything without End 7.
        var range = await Next<ScalarRangeMetadata>(handler => yaml.Updated += value => handler(value), value => value.End == 7m,
            () => File.WriteAllTextAsync(ApplicationMetadata.UnitPath(yaml), "start: 2\nend: 7\n"));

        Assert.Equal(2m, range.Start);
    }

    [Fact]
    public async Task BackupAndClear_CopyTheFolderThenEmptyIt_AndUnitsStayWatched()
    {
        var id = Guid.NewGuid();
        var name = Name("kept");
        var unit = new TextFileMetadataUnit(name);
        Track(unit);
        var nested = Track(Path.Combine(TestEnvironment.ConfigHome, "Paprika", Name("folder")));
        var backup = Track(Path.Combine(TestEnvironment.ConfigHome, $"Paprika.Backup.{id:N}"));
        await unit.Set("kept");
        Directory.CreateDirectory(nested);
        File.WriteAllText(Path.Combine(nested, "inner.txt"), "inner");

        // Backup must run before Clear, since Clear empties the folder being copied.
        ApplicationMetadata.Backup(id);
        ApplicationMetadata.Clear();

        // The backup holds top-level unit files and nested folders under their own names.
        Assert.Equal("kept", File.ReadAllText(Path.Combine(backup, unit.Path)));
        Assert.Equal("inner", File.ReadAllText(Path.Combine(backup, Path.GetFileName(nested), "inner.txt")));
        // Clear removes both the unit's file and the nested folder.
        Assert.False(await unit.Exists());
        Assert.False(Directory.Exists(nested));
        // A unit keeps raising Updated after Clear, so its file watching outlives the emptied
        // folder.
        Assert.Equal("again", await Next<string>(handler => unit.Updated += value => handler(value), value => value == "again", () => unit.Set("again")));
    }

    [Fact]
    public async Task SerialPortBindings_AreBoundReplacedAndUnboundThroughUpdate()
    {
        var serialPort = ApplicationMetadata.Peripherals.SerialPort;
        Track(serialPort);
        // Resets first, so bindings left by earlier runs do not leak into the assertions.
        await serialPort.Reset();

        // Binding a port that is already bound replaces its previous binding: ttyUSB0 ends with
        // oximeter instead of thermometer.
        serialPort.Update(peripherals => peripherals.Bind("ttyUSB0", "thermometer", "climate").Bind("ttyUSB1", "valve", "climate").Bind("ttyUSB0", "oximeter", "gas"));
        var bound = await serialPort.Get();
        // Unbinding a port with no binding, ttyUSB9, is ignored.
        serialPort.Update(peripherals => peripherals.Unbind("ttyUSB1").Unbind("ttyUSB9"));

        // The value read before the second Update still lists ttyUSB1, so that update does not
        // change earlier reads.
        Assert.Equal(["ttyUSB0 oximeter gas", "ttyUSB1 valve climate"], bound.Bindings.Select(binding => $"{binding.PortName} {binding.Peripheral} {binding.Service}"));
        Assert.Equal(["ttyUSB0"], (await serialPort.Get()).Bindings.Select(binding => binding.PortName));
    }

    [Fact]
    public void DeviceLease_StampsTheMetadataFolderWhileTaken()
    {
        var lease = new DeviceLease();
        var file = Track(Path.Combine(TestEnvironment.ConfigHome, "Paprika", "visionDeviceLease"));

        // Taking the lease writes a file in the metadata folder and records when it was borrowed.
        lease.Take();
        Assert.True(File.Exists(file));
        Assert.True(lease.IsActive);
        Assert.InRange(lease.BorrowedAt!.Value, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow);

        // A lease over the same fresh file with a zero window is never active.
        Assert.False(new DeviceLease(file, TimeSpan.Zero).IsActive);
        // IsActive reads the time from the file, so a time six minutes ago makes the default lease
        // inactive.
        File.WriteAllText(file, DateTime.UtcNow.AddMinutes(-6).ToString("O"));
        Assert.False(lease.IsActive);

        // Returning the lease clears the borrow time, and the lease reads as inactive.
        lease.Return();
        Assert.Null(lease.BorrowedAt);
        Assert.False(lease.IsActive);
    }
}
