/*
 * Collects discriminator cases and lookup options fluently, then builds a PolymorphicConverter
 * from them. Each method returns the builder so calls can be chained.
 */
using System.Collections.Generic;
using Elvelio.Tools.Serialization.JsonConverters.Polymorphism.Descriptors;

namespace Elvelio.Tools.Serialization.JsonConverters.Polymorphism;

public class PolymorphicConverterBuilder<TRequest, TDiscriminator> where TRequest : class
{
    /// <summary>
    /// Cases keep insertion order; with duplicate discriminators, the first one added wins.
    /// </summary>
    private readonly List<PolymorphicCase<TRequest, TDiscriminator>> cases = [];
    private IPolymorphicDiscriminatorProvider? discriminatorProvider;
    private bool optional;

    public PolymorphicConverterBuilder<TRequest, TDiscriminator> Add<TCase>(TDiscriminator discriminator) where TCase : TRequest
    {
        cases.Add(PolymorphicCase<TRequest, TDiscriminator>.Create<TCase>(discriminator));
        return this;
    }

    /// <summary>
    /// This and DiscriminatorProvider write the same field, so whichever is called last takes
    /// effect.
    /// </summary>
    public PolymorphicConverterBuilder<TRequest, TDiscriminator> DiscriminatorPropertyName(string name)
    {
        discriminatorProvider = new LiteralPolymorphicDiscriminatorProvider(name);
        return this;
    }
    public PolymorphicConverterBuilder<TRequest, TDiscriminator> DiscriminatorProvider(IPolymorphicDiscriminatorProvider discriminatorProvider)
    {
        this.discriminatorProvider = discriminatorProvider;
        return this;
    }

    /// <summary>
    /// Makes a missing discriminator return the existing value instead of throwing.
    /// </summary>
    public PolymorphicConverterBuilder<TRequest, TDiscriminator> Optional()
    {
        this.optional = true;
        return this;
    }

    public PolymorphicConverter<TRequest, TDiscriminator> Build()
    {
        // The same list is passed, so cases added after Build also show up in converters already
        // built.
        return new PolymorphicConverter<TRequest, TDiscriminator>(cases, this.discriminatorProvider, this.optional);
    }
}
