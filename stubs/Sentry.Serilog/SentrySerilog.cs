// Stand-in for the Sentry.Serilog package (not served by any registry here): a Serilog sink that hands
// events to the real Sentry SDK, with only the members this program calls.
using Sentry;
using Sentry.Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting;

namespace Sentry.Serilog
{
    public class SentrySerilogOptions
    {
        public ITextFormatter? TextFormatter { get; set; }

        public LogEventLevel MinimumEventLevel { get; set; } = LogEventLevel.Error;

        public LogEventLevel MinimumBreadcrumbLevel { get; set; } = LogEventLevel.Information;

        /// <summary>
        /// Never read in this stub, so nothing initializes the SDK here, unlike the real package,
        /// which does so when this is true and a DSN is set.
        /// </summary>
        public bool InitializeSdk { get; set; } = true;
    }

    internal class SentrySink(SentrySerilogOptions options) : ILogEventSink
    {
        public void Emit(LogEvent logEvent)
        {
            var message = Format(logEvent);
            var level = ToSentryLevel(logEvent.Level);

            if (logEvent.Level >= options.MinimumEventLevel)
            {
                if (logEvent.Exception is not null)
                {
                    // The rendered message and level are dropped here, unlike the real sink, which
                    // sends them along with the exception.
                    SentrySdk.CaptureException(logEvent.Exception);
                }
                else
                {
                    SentrySdk.CaptureMessage(message, level);
                }
            }

            if (logEvent.Level >= options.MinimumBreadcrumbLevel)
            {
                SentrySdk.AddBreadcrumb(message, level: ToBreadcrumbLevel(logEvent.Level));
            }
        }

        private string Format(LogEvent logEvent)
        {
            if (options.TextFormatter is null)
            {
                return logEvent.RenderMessage();
            }

            using var writer = new StringWriter();
            options.TextFormatter.Format(logEvent, writer);
            return writer.ToString();
        }

        private static SentryLevel ToSentryLevel(LogEventLevel level) => level switch
        {
            LogEventLevel.Fatal => SentryLevel.Fatal,
            LogEventLevel.Error => SentryLevel.Error,
            LogEventLevel.Warning => SentryLevel.Warning,
            LogEventLevel.Information => SentryLevel.Info,
            _ => SentryLevel.Debug
        };

        private static BreadcrumbLevel ToBreadcrumbLevel(LogEventLevel level) => level switch
        {
            LogEventLevel.Fatal => BreadcrumbLevel.Fatal,
            LogEventLevel.Error => BreadcrumbLevel.Error,
            LogEventLevel.Warning => BreadcrumbLevel.Warning,
            LogEventLevel.Information => BreadcrumbLevel.Info,
            _ => BreadcrumbLevel.Debug
        };
    }
}

namespace Serilog
{
    public static class SentrySinkExtensions
    {
        public static LoggerConfiguration Sentry(this LoggerSinkConfiguration configuration,
            Action<SentrySerilogOptions> configure)
        {
            var options = new SentrySerilogOptions();
            configure(options);
            return configuration.Sink(new SentrySink(options));
        }
    }
}
