/*
 * A flat, string-based view of an Asset's metadata, built from an Asset or restored from
 * AssetRecordSerialization, which mirrors it field for field. It leaves out the file bytes and the
 * customer id and keeps only identity, name, MIME type, path and times.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;
using Elvelio.Tools.Media.Paths;

namespace Elvelio.Assets.Core;

public class AssetRecord : ISerializableData
{
    /// <summary>
    /// Deserialize needs this constructor to build a record with an object initializer that sets
    /// every required member.
    /// </summary>
    public AssetRecord() {}
    
    [SetsRequiredMembers]
    public AssetRecord(Asset asset)
    {
        Id = asset.Id;
        Name = asset.File.Name;
        Type = asset.File.Type.MimeCode;
        // The path is rendered as one string joined with the shared '/' separator, so records
        // carry a plain string rather than a FilePath.
        Path = new LiteralDirectorySeparatorFilePath(asset.File.Path, Assets.DirectorySeparator);
        CreatedAt = asset.CreatedAt;
        UpdatedAt = asset.UpdatedAt;
    }
    
    public required Guid Id { get; init; }
    public required string Name { get; init; }
    public required string Type { get; init; }
    public required string Path { get; init; }
    public required DateTime CreatedAt { get; init; }
    public required DateTime UpdatedAt { get; init; }

    public ISerialization GetSerialization() => new AssetRecordSerialization()
    {
        Id = Id,
        Name = Name,
        Type = Type,
        Path = Path,
        CreatedAt = CreatedAt,
        UpdatedAt = UpdatedAt,
    };
}

public class AssetRecordSerialization: ISerialization<AssetRecord>
{
    public required Guid Id { get; init; }
    public required string Name { get; init; }
    public required string Type { get; init; }
    public required string Path { get; init; }
    public required DateTime CreatedAt { get; init; }
    public required DateTime UpdatedAt { get; init; }
    public ISerializableData Deserialize() => new AssetRecord()
    {
        Id = Id,
        Name = Name,
        Type = Type,
        Path = Path,
        CreatedAt = CreatedAt,
        UpdatedAt = UpdatedAt,
    };
}
