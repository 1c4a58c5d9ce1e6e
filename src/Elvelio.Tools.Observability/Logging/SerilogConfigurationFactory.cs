/*
 * Builds the Serilog configuration for a prefix. A console sink and a Sentry sink share one output
 * template with the prefix in front.
 */
using Elvelio.Tools.Generics.Patterns.Building;
using Sentry.Serilog;
using Serilog;
using Serilog.Events;
using Serilog.Formatting.Display;

namespace Elvelio.Tools.Observability.Logging;

public class SerilogConfigurationFactory : IFactory<LoggerConfiguration, LogPrefix>
{
    private const string MessageTemplate =
        "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}";

    public LoggerConfiguration Build(LogPrefix prefix)
    {
        // With prefix "Orders", each line starts with "[Orders] ", followed by the timestamp, the
        // three-letter upper-case level, the message and any exception.
        var outputTemplate = prefix.Apply(MessageTemplate);
        
        return new LoggerConfiguration()
            .WriteTo.Console(
                restrictedToMinimumLevel: LogEventLevel.Verbose,
                outputTemplate: outputTemplate)
            .WriteTo.Sentry(options =>
            {
                ConfigureSentryIntegration(options, outputTemplate);
            });
    }

    private static void ConfigureSentryIntegration(SentrySerilogOptions options, string messageTemplate)
    {
        var formatter = new MessageTemplateTextFormatter(messageTemplate);
        options.TextFormatter = formatter;
        // Error and above become Sentry events, while Information and above are recorded as
        // breadcrumbs attached to later events.
        options.MinimumEventLevel = LogEventLevel.Error;
        options.MinimumBreadcrumbLevel = LogEventLevel.Information;
        options.InitializeSdk = false; // Core handles this
    }
}
