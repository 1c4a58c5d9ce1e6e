/*
 * Supplies the Sentry DSN by reading the environment variable named at construction, calling the
 * optional-string helper on every Get.
 */
using Elvelio.Tools.Generics.Configuration;

namespace Elvelio.Tools.Observability.Core.Sentry;

public class SentryDsnFromEnvironmentVariableProvider(string variableName) : ISentryDsnProvider
{
    public string? Get() => EnvironmentVariable.GetOptionalString(variableName);
}
