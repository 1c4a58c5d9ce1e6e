/*
 * Defines a discriminator lookup that finds a token in a JSON object and names itself in error
 * messages.
 */
using Elvelio.Tools.Generics.Patterns.Building;
using Newtonsoft.Json.Linq;

namespace Elvelio.Tools.Serialization.JsonConverters.Polymorphism.Descriptors;

public interface IPolymorphicDiscriminatorProvider : IProvider<JToken, JObject>
{
    string DisplayName { get; }
}
