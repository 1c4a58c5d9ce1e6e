using System.Globalization;

namespace Paprika.Vision.Core;

/// <summary>
/// Default <see cref="IDeviceLease"/>: a timestamp file in the ApplicationData folder, shared by every process on
/// the machine. <c>Take</c> stamps it (other programs see the camera as borrowed); <c>Return</c> just deletes it, so a
/// missing or an old file means the camera's free (<see cref="DefaultFreshness"/>, so a borrower that never comes
/// back doesn't hold it forever).
/// </summary>
public class DeviceLease : IDeviceLease
{
    /// <summary>The lease file's folder (under ApplicationData).</summary>
    private const string FolderName = "Paprika";

    /// <summary>The lease file's name; it holds the borrow's UTC ISO-8601 stamp.</summary>
    private const string FileName = "visionDeviceLease";

    /// <summary>How long a stamp stays fresh; a borrower that dies without returning doesn't lock the device forever.</summary>
    private static readonly TimeSpan DefaultFreshness = TimeSpan.FromMinutes(5);

    private readonly TimeSpan freshness;
    private readonly string path;

    /// <summary>
    /// At the lease file (created on first Take); a stamp counts as active while younger than
    /// <paramref name="freshness"/> (default five minutes). The default location comes from the
    /// environment variable, else the ApplicationData folder.
    /// </summary>
    public DeviceLease(string? path = null, TimeSpan? freshness = null)
    {
        // The default path is resolved once here, so changing the environment variable later does
        // not affect this instance.
        this.path = path ?? DefaultPath();
        this.freshness = freshness ?? DefaultFreshness;
    }

    /// <summary>When the lease file was stamped, or null when there is none or it can't be read.</summary>
    public DateTime? BorrowedAt
    {
        get
        {
            try
            {
                if (!File.Exists(path))
                {
                    return null;
                }

                // AssumeUniversal with AdjustToUniversal reads an offset-less stamp as UTC, which
                // keeps it comparable with DateTime.UtcNow. Unparseable content falls back to the
                // file's write time, so such a file still counts as a borrow from when it was
                // written.
                return DateTime.TryParse(File.ReadAllText(path).Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var stamp)
                    ? stamp
                    : File.GetLastWriteTimeUtc(path);
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }
    }

    /// <summary>True while the stamp is younger than the freshness window.</summary>
    public bool IsActive
    {
        get
        {
            var borrowedAt = BorrowedAt;
            // The comparison is strict, so a stamp exactly freshness old is inactive. A stamp
            // ahead of this machine's clock gives a negative age and stays active until freshness
            // past that stamp.
            return borrowedAt.HasValue && DateTime.UtcNow - borrowedAt.Value < freshness;
        }
    }

    /// <summary>Now; just latches the borrow (other processes see the camera as busy).</summary>
    public void Take()
    {
        try
        {
            var directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // The "O" round-trip format is what BorrowedAt parses. Each Take overwrites the file
            // and renews the window.
            File.WriteAllText(path, DateTime.UtcNow.ToString("O", CultureInfo.InvariantCulture));
        }
        catch (Exception)
        {
        }
    }

    /// <summary>Now; just releases the borrow (the file is deleted, so the camera reads as free straight away).</summary>
    public void Return()
    {
        try
        {
            // Deleting a missing file does not throw. Any process's Return clears the borrow,
            // whoever took it.
            File.Delete(path);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>The environment variable that overrides the lease file's location.</summary>
    private const string PathVariableName = "VISION_DEVICE_LEASE_PATH";

    private static string DefaultPath()
    {
        var overridePath = Environment.GetEnvironmentVariable(PathVariableName);
        if (!string.IsNullOrWhiteSpace(overridePath))
        {
            return overridePath;
        }

        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), FolderName, FileName);
    }
}
