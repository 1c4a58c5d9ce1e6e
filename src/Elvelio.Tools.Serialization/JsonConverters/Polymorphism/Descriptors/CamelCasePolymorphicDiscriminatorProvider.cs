/*
 * Wraps the literal lookup so that the discriminator key gets a lowercased first character before
 * use.
 */
namespace Elvelio.Tools.Serialization.JsonConverters.Polymorphism.Descriptors;

public class CamelCasePolymorphicDiscriminatorProvider : LiteralPolymorphicDiscriminatorProvider
{
    public CamelCasePolymorphicDiscriminatorProvider(string discriminatorKey) : base(ToCamelCase(discriminatorKey))
    {
    }

    private static string    ToCamelCase(string name)
    {
        // Only the first character changes, so "TypeName" becomes "typeName".
        return name[..1].ToLower() + name[1..];
    }
}
