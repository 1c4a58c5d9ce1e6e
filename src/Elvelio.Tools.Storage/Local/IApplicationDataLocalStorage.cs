namespace Elvelio.Tools.Storage.Local;

/// <summary>
///     Local storage inside the application data directory.
/// </summary>
public interface IApplicationDataLocalStorage : ILocalStorage
{
}
