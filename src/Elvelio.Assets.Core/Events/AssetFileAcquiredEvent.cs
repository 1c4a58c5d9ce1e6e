/*
 * An event that carries a whole AssetFile, its data included. It serializes to one nested byte
 * array. Deserialize decodes that array as an AssetFile and passes it to the constructor, where
 * SetsRequiredMembers lets it fill AssetFile without an initializer.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;
using Elvelio.Tools.Communication;

namespace Elvelio.Assets.Core.Events;

public class AssetFileAcquiredEvent: IEvent
{
    [SetsRequiredMembers]
    public AssetFileAcquiredEvent(AssetFile assetFile)
    {
        AssetFile = assetFile;
    }
    
    public required AssetFile AssetFile { get; init; }

    public ISerialization GetSerialization() => new AssetFileAcquiredEventSerialization()
    {
        Asset = AssetFile.SerializeToByteArray()
    };
}

public class AssetFileAcquiredEventSerialization: ISerialization<AssetFileAcquiredEvent>
{
    public required byte[] Asset { get; init; }
    public ISerializableData Deserialize() => new AssetFileAcquiredEvent(Asset.Deserialize<AssetFile>());
}
