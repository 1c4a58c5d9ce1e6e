/*
 * The values returned by ApplicationEnvironment.Type, one for each recognised environment.
 */
namespace Elvelio.Tools.Generics.Configuration;

public enum ApplicationEnvironmentType
{
    Development,
    Staging,
    Production
}
