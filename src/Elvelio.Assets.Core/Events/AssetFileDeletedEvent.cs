/*
 * An event that carries the AssetRecord of a deleted asset, holding metadata only. The record
 * travels as a nested byte array. Deserialize decodes it as an AssetRecord and hands it to the
 * constructor, which fills the required Asset.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;
using Elvelio.Tools.Communication;

namespace Elvelio.Assets.Core.Events;

public class AssetFileDeletedEvent: IEvent
{        
    [SetsRequiredMembers]
    public AssetFileDeletedEvent(AssetRecord asset)
    {
        Asset = asset;
    }

    public required AssetRecord Asset { get; init; }
    
    public ISerialization GetSerialization() => new AssetFileDeletedEventSerialization()
    {
        Asset = Asset.SerializeToByteArray()
    };
}

public class AssetFileDeletedEventSerialization: ISerialization<AssetFileDeletedEvent>
{
    public required byte[] Asset { get; init; }
    public ISerializableData Deserialize() => new AssetFileDeletedEvent(Asset.Deserialize<AssetRecord>());
}
