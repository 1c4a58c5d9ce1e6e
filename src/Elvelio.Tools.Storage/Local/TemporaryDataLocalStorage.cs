namespace Elvelio.Tools.Storage.Local;

/// <summary>
///     Stores your dataset inside a folder inside your <see cref="Path.GetTempPath" /> directory.
/// </summary>
/// <seealso cref="ApplicationDataLocalStorage" />
public class TemporaryDataLocalStorage() : LocalStorage(BasePath), ITemporaryDataLocalStorage
{
    /// <summary>
    /// Read once per process; Name shows the same value that LocalStorage receives as its root.
    /// </summary>
    private static readonly string BasePath =
        Path.GetTempPath()
            .AddApplicationName();

    /// <inheritdoc />
    public override string Name => $"{nameof(TemporaryDataLocalStorage)} ({BasePath})";
}
