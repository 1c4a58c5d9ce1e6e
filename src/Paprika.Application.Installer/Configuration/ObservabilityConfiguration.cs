/*
 * Sets up error reporting, logging and tracing under one application name. The Sentry DSN is read
 * from the SENTRY_DSN environment variable, and that one provider is shared between Sentry and
 * tracing.
 */
using Elvelio.Tools.Observability.Core;
using Elvelio.Tools.Observability.Core.Sentry;
using Elvelio.Tools.Observability.Logging;
using Elvelio.Tools.Observability.Tracing;
using Microsoft.Extensions.DependencyInjection;

namespace Paprika.Application.Installer.Configuration;

internal static class ObservabilityConfiguration
{
    public static void ConfigureObservability(this IServiceCollection services)
    {
        ObservabilityConfigurationBuilder builder = new(services, "PAPRIKA_INSTALLER");
        ISentryDsnProvider sentryDsnProvider = new SentryDsnFromEnvironmentVariableProvider("SENTRY_DSN");
        builder.WithSentry(sentryDsnProvider, false)
            .WithLogging("PAPRIKA_INSTALLER")
            .WithTracing(sentryDsnProvider, true)
            .Build();
    }
}
