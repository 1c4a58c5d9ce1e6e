using global::Sentry;

namespace Elvelio.Tools.Observability.Core.Sentry;

public static class SentryConfigurationExtensions
{
    /// <summary>
    /// Starts the Sentry SDK with the provided DSN, once; without a DSN, Sentry stays off.
    /// </summary>
    public static ObservabilityConfigurationBuilder WithSentry(this ObservabilityConfigurationBuilder builder,
        ISentryDsnProvider provider, bool debug = false)
    {
        var dsn = provider.Get();

        // Skips when there is no DSN or the SDK already runs, so repeated calls keep the first
        // setup.
        if (string.IsNullOrWhiteSpace(dsn) || SentrySdk.IsEnabled)
        {
            return builder;
        }

        SentrySdk.Init(options =>
        {
            options.Dsn = dsn;
            options.Debug = debug;
            // 1.0 samples every transaction for tracing.
            options.TracesSampleRate = 1.0;
        });

        return builder;
    }
}
