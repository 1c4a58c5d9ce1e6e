/*
 * Turns a Language into its display name, culture code or CultureInfo by reading its Locale
 * attribute through two custom EnumsNET formats, and can make that culture current.
 */
using System.Globalization;
using EnumsNET;

namespace Elvelio.Tools.Media.Localization;

public static class Localization
{
    /// <summary>
    /// Each format reads one attribute property, giving null for members without the attribute.
    /// </summary>
    static readonly EnumFormat LocaleFormat = Enums.RegisterCustomEnumFormat(member => member.Attributes.Get<LocaleAttribute>()?.Locale);
    static readonly EnumFormat LanguageNameFormat = Enums.RegisterCustomEnumFormat(member => member.Attributes.Get<LocaleAttribute>()?.Name);

    public static string GetName(this Language language) =>
        Enums.AsString(language, LanguageNameFormat);

    public static IEnumerable<Language> GetAllLanguages() =>
        Enums.GetMembers<Language>().Select(member => member.Value);

    public static string GetLocale(this Language language) =>
        Enums.AsString(language, LocaleFormat);

    public static CultureInfo GetCulture(this Language language) =>
        new(language.GetLocale());

    public static void SetAsCurrentCulture(this Language language)
    {
        var culture = language.GetCulture();

        // Setting both makes formatting and resource lookup follow the language.
        CultureInfo.CurrentCulture = culture;
        CultureInfo.CurrentUICulture = culture;
    }
}
