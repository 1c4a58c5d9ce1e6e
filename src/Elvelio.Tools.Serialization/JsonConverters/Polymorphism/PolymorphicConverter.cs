/*
 * Reads a JSON object into one of several TRequest subtypes chosen by a discriminator value.
 * ReadJson loads the object, asks the provider for the discriminator token, converts that token to
 * TDiscriminator, and picks the first case whose value equals it. It then creates that case's type
 * and populates it from the same loaded object. The converter only reads; writing is left to the
 * serializer.
 */
using System;
using System.Collections.Generic;
using Elvelio.Tools.Generics.Patterns.Behavioral;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Elvelio.Tools.Serialization.JsonConverters.Polymorphism;

public class PolymorphicConverter<TRequest, TDiscriminator> : JsonConverter<TRequest> where TRequest : class
{
    private readonly IEnumerable<PolymorphicCase<TRequest, TDiscriminator>> cases;
    private readonly Descriptors.IPolymorphicDiscriminatorProvider discriminatorProvider;
    private readonly bool optional;

    public PolymorphicConverter(
        IEnumerable<PolymorphicCase<TRequest, TDiscriminator>> cases,
        Descriptors.IPolymorphicDiscriminatorProvider? discriminatorProvider = null,
        bool optional = false)
    {
        this.cases = cases;
        // Without a provider, the discriminator is the top-level "type" property.
        this.discriminatorProvider = discriminatorProvider ?? new Descriptors.LiteralPolymorphicDiscriminatorProvider("type");
        this.optional = optional;
    }

    /// <summary>
    /// False makes Newtonsoft serialize values itself, so WriteJson is never reached.
    /// </summary>
    public override bool    CanWrite => false;

    public override void    WriteJson(JsonWriter writer, TRequest? value, JsonSerializer serializer)
    {
    }

    public override TRequest? ReadJson(JsonReader reader, Type objectType, TRequest? existingValue, bool hasExistingValue, JsonSerializer serializer)
    {
        if (reader.TokenType == JsonToken.Null)
            return null;

        // The whole object is loaded first because the discriminator may appear after other
        // properties.
        var jObject = JObject.Load(reader);
        var discriminatorToken = GetDiscriminatorToken(jObject);
        // This is reached only when the converter is optional; the existing value, possibly null,
        // is returned unchanged.
        if (discriminatorToken == null)
            return existingValue;

        var discriminatedCase = GetDiscriminatedCase(discriminatorToken, serializer);
        return GetDiscriminatedInstance(discriminatedCase.RequestHandlerType, jObject, serializer);
    }

    private JToken? GetDiscriminatorToken(JObject jObject)
    {
        var discriminatorToken = discriminatorProvider.Get(jObject);
        // When the discriminator is absent and not optional, the error names the provider, such as
        // Literal "type".
        if (discriminatorToken == null && !optional)
            throw new JsonSerializationException("Missing discriminator key '" + discriminatorProvider.DisplayName + "'");

        return discriminatorToken;
    }

    private PolymorphicCase<TRequest, TDiscriminator> GetDiscriminatedCase(JToken discriminatorToken, JsonSerializer serializer)
    {
        // The same serializer converts the token, so its settings such as enum converters apply to
        // the discriminator.
        var discriminator = discriminatorToken.ToObject<TDiscriminator>(serializer);
        if (discriminator == null)
            throw new JsonSerializationException("Failed to deserialize discriminator key '" + discriminatorProvider.DisplayName + "'");

        return new ChainOfResponsibility<PolymorphicCase<TRequest, TDiscriminator>, TDiscriminator>(cases).GetFirstResponsibilityHandler(discriminator)!;
    }

    private static TRequest GetDiscriminatedInstance(Type instanceType, JObject jObject, JsonSerializer serializer)
    {
        // Activator.CreateInstance(Type) needs a public parameterless constructor on the case type
        // and throws MissingMethodException otherwise.
        var result = (TRequest?) Activator.CreateInstance(instanceType);
        if (result == null)
            throw new JsonSerializationException("Failed to create instance of type '" + instanceType.FullName + "'");

        using var reader = jObject.CreateReader();
        // Populate fills the new instance from a fresh reader over the loaded object, so the
        // discriminator property is populated too if the type has a matching member.
        serializer.Populate(reader, result);
        return result;
    }
}
