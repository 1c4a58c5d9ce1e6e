namespace Elvelio.Tools.Storage.Local;

/// <summary>
///     Stores your dataset inside a folder inside your <see cref="Environment.SpecialFolder.LocalApplicationData" /> directory.
/// </summary>
/// <seealso cref="ITemporaryDataLocalStorage" />
public class ApplicationDataLocalStorage() : LocalStorage(BasePath), IApplicationDataLocalStorage
{
    /// <summary>
    /// Static, so it is set before the primary constructor hands it to LocalStorage; every instance
    /// shares one root.
    /// </summary>
    private static readonly string BasePath =
        Environment.SpecialFolder.LocalApplicationData.AddApplicationName();

    /// <inheritdoc />
    public override string Name => $"{nameof(ApplicationDataLocalStorage)} ({BasePath})";
}
