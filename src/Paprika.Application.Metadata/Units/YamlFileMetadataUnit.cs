/*
 * Serializes a value as camel-case YAML into a yaml file through a text unit and deserializes it
 * back. It can choose the concrete type from a "type" key by using a discrimination map. Updated
 * reads and deserializes the file again whenever the text unit reports a change.
 */
using Paprika.Application.Metadata.Polymorphism;
using Paprika.Application.Metadata.Units.Events;
using Paprika.Application.Metadata.Units.Generics;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;

namespace Paprika.Application.Metadata.Units;

public class YamlFileMetadataUnit<TData> : IObservableMetadataUnit<TData>
{
    public event MetadataUnitUpdatedEvent<TData>? Updated;

    private readonly TextFileMetadataUnit baseUnit;

    private readonly IDeserializer deserializer;

    private readonly ISerializer serializer;
    
    public YamlFileMetadataUnit(string fileName, DiscriminatedPolymorphism<TData>? discrimination = null)
    {
        var serializerBuilder = new SerializerBuilder()
            .WithNamingConvention(NamingConvention);

        // Unknown keys in the file are skipped rather than failing the read, so files with extra
        // fields still load.
        var deserializerBuilder = new DeserializerBuilder()
            .IgnoreUnmatchedProperties()
            .WithNamingConvention(NamingConvention);

        if (discrimination is not null)
        {
            // Applied only when a map is given; the "type" value is looked up in it to pick which
            // subtype of TData to create.
            deserializerBuilder = deserializerBuilder.WithTypeDiscriminatingNodeDeserializer(
                options => options.AddKeyValueTypeDiscriminator<TData>("type", discrimination.Get()));    
        }
        
        serializer = serializerBuilder.Build();
        deserializer = deserializerBuilder.Build();
        
        baseUnit = new TextFileMetadataUnit(fileName, "yaml");
        baseUnit.Updated += _ => Get().ContinueWith(task => Updated?.Invoke(task.Result));
    }

    public string Path => baseUnit.Path;

    private static INamingConvention NamingConvention => CamelCaseNamingConvention.Instance;

    public Task<bool> Exists() => baseUnit.Exists();

    public async Task<TData> Get()
    {
        var contents = await baseUnit.Get();
        return deserializer.Deserialize<TData>(contents);
    }

    public Task Set(TData value)
    {
        var contents = serializer.Serialize(value);
        return baseUnit.Set(contents);
    }
}
