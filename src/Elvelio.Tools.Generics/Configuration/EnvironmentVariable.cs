/*
 * Reads process environment variables as strings, integers, GUIDs or decimals. The Required
 * getters build on GetRequiredString and throw InvalidOperationException when the variable is
 * absent, while the Optional getters fall back to a default.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Elvelio.Tools.Generics.Configuration;

public static class EnvironmentVariable
{
    public static string GetRequiredString(string variableName)
    {
        string? variableValue = GetOptionalString(variableName);

        return variableValue ?? throw new InvalidOperationException($"Required variable not found: {variableName}");
    }

    [return: NotNullIfNotNull(nameof(defaultValue))]
    public static string? GetOptionalString(string variableName, string? defaultValue = default)
    {
        return Environment.GetEnvironmentVariable(variableName) ?? defaultValue;
    }

    public static Guid GetRequiredGuid(string variableName)
    {
        string value = GetRequiredString(variableName);

        return Guid.Parse(value);
    }

    [return: NotNullIfNotNull("defaultValue")]
    public static int? GetOptionalInteger(string variableName, int? defaultValue = default)
    {
        // A missing variable becomes an empty string, which fails TryParse, so absent and
        // non-numeric values both return defaultValue; for example "12" gives 12 and "12.5" gives
        // defaultValue.
        string value = GetOptionalString(variableName, string.Empty);

        return int.TryParse(value, CultureInfo.InvariantCulture, out int outputValue)
            ? outputValue
            : defaultValue;
    }

    public static int GetRequiredInteger(string variableName)
    {
        string value = GetRequiredString(variableName);

        return int.TryParse(value, CultureInfo.InvariantCulture, out int outputValue)
            ? outputValue
            : throw new InvalidOperationException($"Required variable is not integer: {variableName}");
    }

    /// <summary>
    /// Unlike GetRequiredInteger, a present but malformed value surfaces decimal.Parse's own
    /// exception, and '.' is the decimal separator whatever the machine culture.
    /// </summary>
    public static decimal GetRequiredNumber(string variableName)
    {
        string value = GetRequiredString(variableName);

        return decimal.Parse(value, CultureInfo.InvariantCulture);
    }
}
