/*
 * Classifies the runtime environment from ASPNETCORE_ENVIRONMENT. Each property reads the variable
 * again, and Type maps the same checks onto the enum.
 */
namespace Elvelio.Tools.Generics.Configuration;

public static class ApplicationEnvironment
{
    private const string VariableName = "ASPNETCORE_ENVIRONMENT";

    /// <summary>
    /// An unset variable, or any other value including lowercase "production", counts as
    /// Development, because == compares case-sensitively.
    /// </summary>
    public static bool Development => !Staging && !Production;

    public static bool Staging => EnvironmentVariable.GetOptionalString(VariableName) == "Staging";

    public static bool Production => EnvironmentVariable.GetOptionalString(VariableName) == "Production";

    public static ApplicationEnvironmentType Type
        => Development ? ApplicationEnvironmentType.Development : Staging ? ApplicationEnvironmentType.Staging : ApplicationEnvironmentType.Production;
}
