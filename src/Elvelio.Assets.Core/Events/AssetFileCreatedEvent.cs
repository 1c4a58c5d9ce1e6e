/*
 * An event that carries the AssetRecord of a created asset, holding its metadata but not its file
 * bytes. Serialization nests the record as a byte array. Deserialize decodes it and rebuilds the
 * event through the constructor that sets the required Asset.
 */
using System.Diagnostics.CodeAnalysis;
using Elvelio.Tools.Serialization;
using Elvelio.Tools.Communication;

namespace Elvelio.Assets.Core.Events;

public class AssetFileCreatedEvent: IEvent
{        
    [SetsRequiredMembers]
    public AssetFileCreatedEvent(AssetRecord asset)
    {
        Asset = asset;
    }
    
    public required AssetRecord Asset { get; init; }
    
    public ISerialization GetSerialization() => new AssetFileCreatedEventSerialization()
    {
        Asset = Asset.SerializeToByteArray()
    };
}

public class AssetFileCreatedEventSerialization: ISerialization<AssetFileCreatedEvent>
{
    public required byte[] Asset { get; init; }
    public ISerializableData Deserialize() => new AssetFileCreatedEvent(Asset.Deserialize<AssetRecord>());
}
