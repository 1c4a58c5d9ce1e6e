using Paprika.Application.Metadata.Units.Events;

namespace Paprika.Application.Metadata.Units.Generics;

/// <summary>
/// Asynchronous contract for a named item that can be checked, read and written.
/// </summary>
public interface IMetadataUnit<TValue>
{
    public string Path { get; }
    
    public Task<bool> Exists();

    public Task<TValue> Get();

    public Task Set(TValue value);
}

public interface IObservableMetadataUnit<TData> : IMetadataUnit<TData>
{
    /// <summary>
    /// The event stays null until a handler subscribes.
    /// </summary>
    event MetadataUnitUpdatedEvent<TData>? Updated;
}
