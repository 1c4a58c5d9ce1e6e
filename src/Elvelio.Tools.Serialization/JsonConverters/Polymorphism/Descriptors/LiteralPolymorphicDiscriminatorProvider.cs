/*
 * Finds the discriminator as one property read by its exact key from the given object.
 */
using Elvelio.Tools.Generics.Patterns.Building;
using Newtonsoft.Json.Linq;

namespace Elvelio.Tools.Serialization.JsonConverters.Polymorphism.Descriptors;

public class LiteralPolymorphicDiscriminatorProvider : IPolymorphicDiscriminatorProvider
{
    private readonly string discriminatorKey;

    public LiteralPolymorphicDiscriminatorProvider(string discriminatorKey)
    {
        this.discriminatorKey = discriminatorKey;
    }

    public JToken? Get(JObject parameter)
    {
        // Newtonsoft's GetValue(string) matches the key exactly and returns null when it is
        // absent, and the converter treats that null as a missing discriminator.
        return parameter.GetValue(discriminatorKey);
    }

    /// <summary>
    /// For key "type" this gives Literal "type".
    /// </summary>
    public string DisplayName => "Literal \"" + discriminatorKey + "\"";
}
