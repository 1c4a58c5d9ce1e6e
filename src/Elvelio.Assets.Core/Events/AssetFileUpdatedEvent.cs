/*
 * An event that carries the AssetRecord of an updated asset, without file bytes. GetSerialization
 * nests the record as a byte array. Deserialize decodes it back into an AssetRecord and rebuilds
 * the event through the required-member-setting constructor.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;
using Elvelio.Tools.Communication;

namespace Elvelio.Assets.Core.Events;

public class AssetFileUpdatedEvent: IEvent
{        
    [SetsRequiredMembers]
    public AssetFileUpdatedEvent(AssetRecord asset)
    {
        Asset = asset;
    }

    public required AssetRecord Asset { get; init; }
    
    public ISerialization GetSerialization() => new AssetFileUpdatedEventSerialization()
    {
        Asset = Asset.SerializeToByteArray()
    };
}

public class AssetFileUpdatedEventSerialization: ISerialization<AssetFileUpdatedEvent>
{
    public required byte[] Asset { get; init; }
    public ISerializableData Deserialize() => new AssetFileUpdatedEvent(Asset.Deserialize<AssetRecord>());
}
