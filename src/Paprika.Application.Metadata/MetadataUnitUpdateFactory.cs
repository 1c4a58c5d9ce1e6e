namespace Paprika.Application.Metadata;

/// <summary>
/// Takes a unit's current data and returns the data to store in its place.
/// </summary>
public delegate TData MetadataUnitUpdateFactory<TData>(TData data);
