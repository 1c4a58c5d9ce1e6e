namespace Paprika.Application.Metadata.Units.Events;

/// <summary>
/// With the in modifier, a handler written for a base type can subscribe to derived data.
/// </summary>
public delegate void MetadataUnitUpdatedEvent<in TData>(TData value);
