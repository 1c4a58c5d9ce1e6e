/*
 * Exposes the application's metadata groups as shared static instances and passes backup, clear
 * and path lookup on to Internal, which owns the folder on disk. The Update extension does a
 * blocking read, transform and write on any unit.
 */
using Paprika.Application.Metadata.Groups;
using Paprika.Application.Metadata.Units.Generics;

namespace Paprika.Application.Metadata;

public static class ApplicationMetadata
{
    public static readonly CoreMetadataGroup Core = new();
    
    public static readonly SecurityMetadataGroup Security = new();

    public static readonly SentinelMetadataGroup Sentinel = new();
    
    public static readonly PeripheralsMetadataGroup Peripherals = new();

    public static readonly VisionMetadataGroup Vision = new();

    public static void Backup(Guid backupId) => Internal.Backup(backupId);
    
    public static void Clear() => Internal.Clear();

    /// <summary>
    /// Joins the unit's relative Path onto the metadata folder to give the absolute location of its
    /// file.
    /// </summary>
    public static string UnitPath<TData>(IMetadataUnit<TData> unit) => Path.Combine(Internal.ConstantsDirectoryPath, unit.Path);
}

public static class ApplicationMetadataExtensions
{
    public static void Update<TData>(this IMetadataUnit<TData> unit, MetadataUnitUpdateFactory<TData> updateFactory)
    {
        var data = unit.Get().Result;
        var updatedData = updateFactory(data);
        unit.Set(updatedData).Wait();
    }
}
