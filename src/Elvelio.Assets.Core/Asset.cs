/*
 * Models a stored asset, which is an AssetFile plus an Id and creation and update times, and gives
 * each class a serialization pair. Serializing an Asset nests the file as its own byte array, so
 * AssetSerialization holds opaque file bytes that Deserialize turns back into an AssetFile through
 * that file's own serialization. AssetFileSerialization keeps only plain values: the path becomes
 * a string array and is rebuilt as a FilePath, while Type and Data rely on implicit conversions
 * between FileType and string and between BinaryData and byte[].
 */
using Elvelio.Tools.Serialization;
using Elvelio.Tools.Media;
using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Generics.Domain;

namespace Elvelio.Assets.Core;

public class Asset: IEntity, ISerializableData
{
    public required AssetFile File { get; init; }
    public required Guid Id { get; init; }
    public required DateTime CreatedAt { get; init; }
    public required DateTime UpdatedAt { get; init; }
    
    public ISerialization GetSerialization() => new AssetSerialization()
    {
        Id = Id,
        CreatedAt = CreatedAt,
        UpdatedAt = UpdatedAt,
        File = File.SerializeToByteArray()
    };
}

public class AssetSerialization: ISerialization<Asset>
{
    public required byte[] File { get; init; }
    public required Guid Id { get; init; }
    public DateTime CreatedAt { get; init; }
    public DateTime UpdatedAt { get; init; }

    public ISerializableData Deserialize() => new Asset()
    {
        Id = Id,
        CreatedAt = CreatedAt,
        UpdatedAt = UpdatedAt,
        File = File.Deserialize<AssetFile>()
    };
}

public class AssetFile : ISerializableData
{
    public required string Name { get; init; }
    public required FilePath Path { get; init; }
    public required FileType Type { get; init; }
    public required BinaryData Data { get; init; }
    public required Guid CustomerId { get; init;  }
    
    public ISerialization GetSerialization() => new AssetFileSerialization()
    {
        Name = Name,
        Type = Type,
        Data = Data,
        CustomerId = CustomerId,
        Path = Path.ToArray()
    };
}

public class AssetFileSerialization: ISerialization<AssetFile>
{
    public required string Name { get; init; }
    public required string[] Path { get; init; }
    public required string Type { get; init; }
    public required byte[] Data { get; init; }
    public required Guid CustomerId { get; init;  }

    public ISerializableData Deserialize() => new AssetFile()
    {
        Name = Name,
        Type = Type,
        Data = Data,
        CustomerId = CustomerId,
        Path = new FilePath(Path)
    };
}
