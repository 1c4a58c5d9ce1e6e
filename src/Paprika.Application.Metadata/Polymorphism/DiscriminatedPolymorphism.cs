/*
 * Builds a map from discriminator names to concrete subtypes of a base type. YamlFileMetadataUnit
 * gives this map to its deserializer, so a "type" key picks which class to create.
 */
namespace Paprika.Application.Metadata.Polymorphism;

public class DiscriminatedPolymorphism<TBaseType>
{
    private readonly Dictionary<string, Type> discriminations = new();

    public Dictionary<string, Type> Get() => discriminations;
    
    /// <summary>
    /// TryAdd keeps the first registration, so a repeated key is ignored.
    /// </summary>
    protected void TryAdd<TImplementation>(string key) where TImplementation : TBaseType =>
        discriminations.TryAdd(key, typeof(TImplementation));
}

public class DiscriminatedPolymorphism<TBaseType, TDiscriminator> : DiscriminatedPolymorphism<TBaseType>
    where TDiscriminator : struct, Enum
{
    public DiscriminatedPolymorphism<TBaseType, TDiscriminator> Add<TImplementation>(TDiscriminator discriminator)
        where TImplementation : TBaseType
    {
        // The key is the enum member's name as ToString gives it.
        TryAdd<TImplementation>(discriminator.ToString());
        return this;
    }
}
