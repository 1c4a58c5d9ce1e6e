/*
 * Attaches a display name and culture code to an enum field.
 */
using System.Diagnostics.CodeAnalysis;

namespace Elvelio.Tools.Media.Localization;

[AttributeUsage(AttributeTargets.Field)]
class LocaleAttribute: Attribute
{
    /// <summary>
    /// Lets attribute usages that pass only constructor arguments satisfy the required properties.
    /// </summary>
    [SetsRequiredMembers]
    public LocaleAttribute(string name, string locale)
    {
        Name = name;
        Locale = locale;
    }

    public required string Name { get; init; }
    public required string Locale { get; init; }
}
