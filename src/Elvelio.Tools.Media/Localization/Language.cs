/*
 * Supported languages, each tagged with its display name and culture code.
 */
namespace Elvelio.Tools.Media.Localization;

public enum Language
{
    [Locale("English (US)", "en-US")]
    English = 0,

    [Locale("Português (Brasil)", "pt-BR")]
    Portuguese = 1,
}
