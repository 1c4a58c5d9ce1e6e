/*
 * Registers the logging services on an observability builder. A Serilog logger built for the
 * prefix goes to the host's Serilog integration, and the project's own ILogger is a singleton made
 * by the Serilog-based factory with the same prefix. The second overload sets up Sentry through
 * WithSentry first.
 */
using Elvelio.Tools.Observability.Core;
using Elvelio.Tools.Observability.Core.Sentry;
using Microsoft.Extensions.DependencyInjection;
using Serilog;

namespace Elvelio.Tools.Observability.Logging;

public static class LoggingConfigurationExtensions
{
    public static ObservabilityConfigurationBuilder WithLogging(this ObservabilityConfigurationBuilder builder, LogPrefix prefix)
    {
        builder.Services.ConfigureLoggingBaseServices(prefix);
        return builder;
    }

    public static ObservabilityConfigurationBuilder WithLogging(this ObservabilityConfigurationBuilder builder, 
        LogPrefix prefix, ISentryDsnProvider provider, bool debugSentry = false)
    {
        // Sentry is configured before the logging services, because the Sentry sink built by
        // SerilogConfigurationFactory does not initialize the SDK itself.
        builder.WithSentry(provider, debugSentry);
        builder.Services.ConfigureLoggingBaseServices(prefix);
        return builder;
    }

    private static void ConfigureLoggingBaseServices(this IServiceCollection services, LogPrefix prefix) 
    {
        
        var configurationFactory = new SerilogConfigurationFactory();
        var baseLogger = configurationFactory.Build(prefix).CreateLogger();
        
        services.AddSerilog(baseLogger);
        services.AddSingleton(configurationFactory);
        services.AddSingleton<ILoggerFactory, SerilogBasedLoggerFactory>();
        // Built on first resolve as a separate Serilog logger made from the same factory and
        // prefix as baseLogger.
        services.AddSingleton<ILogger>(serviceProvider =>
        {
            var loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
            return loggerFactory.Build(prefix);
        });
    }
}
