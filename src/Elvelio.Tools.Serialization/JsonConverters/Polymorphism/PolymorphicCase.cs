/*
 * Pairs one discriminator value with the concrete type to create when that value is read.
 */
using System;
using Elvelio.Tools.Generics.Patterns.Behavioral;

namespace Elvelio.Tools.Serialization.JsonConverters.Polymorphism;

public class PolymorphicCase<TRequest, TDiscriminator> : IResponsibilityHandler<TDiscriminator>
{
    private readonly TDiscriminator discriminator;
    public readonly Type RequestHandlerType;

    private PolymorphicCase(TDiscriminator discriminator, Type requestHandlerType)
    {
        this.discriminator = discriminator;
        this.RequestHandlerType = requestHandlerType;
    }

    public bool IsResponsibleFor(TDiscriminator parameter)
    {
        // A null discriminator matches only a case whose own discriminator is null.
        if (parameter == null)
            return this.discriminator == null;
        return parameter.Equals(discriminator);
    }

    /// <summary>
    /// The constraint ties the stored type to TRequest at compile time, so the converter's cast of
    /// a created instance to TRequest holds.
    /// </summary>
    public static PolymorphicCase<TRequest, TDiscriminator> Create<THandler>(TDiscriminator discriminator)
        where THandler : TRequest
    {
        return new PolymorphicCase<TRequest, TDiscriminator>(discriminator, typeof(THandler));
    }
}
