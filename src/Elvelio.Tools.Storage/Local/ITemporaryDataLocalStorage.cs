namespace Elvelio.Tools.Storage.Local;

/// <summary>
///     Local storage inside the temporary data directory.
/// </summary>
public interface ITemporaryDataLocalStorage : ILocalStorage
{
}
