/*
 * Walks down through nested JSON objects one provider per level to reach a discriminator value.
 * Each provider is asked in order against the object returned by the step before.
 */
using System.Collections.Generic;
using System.Linq;
using Elvelio.Tools.Generics.Patterns.Building;
using Newtonsoft.Json.Linq;

namespace Elvelio.Tools.Serialization.JsonConverters.Polymorphism.Descriptors;

public class NestedPolymorphicDiscriminatorProvider : IPolymorphicDiscriminatorProvider
{
    private readonly IEnumerable<IPolymorphicDiscriminatorProvider> providers;

    public NestedPolymorphicDiscriminatorProvider(IEnumerable<IPolymorphicDiscriminatorProvider> providers)
    {
        this.providers = providers;
    }
    public NestedPolymorphicDiscriminatorProvider(params IPolymorphicDiscriminatorProvider[] providers)
        : this((IEnumerable<IPolymorphicDiscriminatorProvider>) providers) { }

    /// <summary>
    /// With providers for "meta" then "kind", {"meta":{"kind":"a"}} gives "a". A null at any level,
    /// or running out of providers while still on an object, returns null.
    /// </summary>
    public JToken? Get(JObject parameter)
    {
        JToken? result = null;

        var currentParameter = parameter;
        foreach (var provider in providers)
        {
            var currentResult = provider.Get(currentParameter);
            if (currentResult == null)
                break; // No further values

            // An object result descends one level instead of ending the walk.
            if (currentResult is JObject jObject)
            {
                currentParameter = jObject;
                continue; // Continue to the next depth
            }

            // The first result that is not an object ends the walk, even if providers remain.
            result = currentResult;
            break; // Found a value
        }

        return result;
    }

    /// <summary>
    /// For example: Nested Literal "meta" -&gt; Literal "kind".
    /// </summary>
    public string DisplayName => "Nested " + string.Join(" -> ", providers.Select(provider => provider.DisplayName));
}
