/*
 * Enables Sentry on the observability builder with the given DSN provider. It then registers
 * Tracer as a singleton and exposes that same instance as ITracer.
 */
using Elvelio.Tools.Observability.Core;
using Elvelio.Tools.Observability.Core.Sentry;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Elvelio.Tools.Observability.Tracing;

public static class TracingConfigurationExtensions
{
    public static ObservabilityConfigurationBuilder WithTracing(
        this ObservabilityConfigurationBuilder builder,
        ISentryDsnProvider provider,
        bool debug = false)
    {
        builder.WithSentry(provider, debug);

        // TryAdd keeps any earlier registration, so repeated calls add no second Tracer or
        // ITracer.
        builder.Services.TryAddSingleton<Tracer>();
        builder.Services.TryAddSingleton<ITracer>(serviceProvider => serviceProvider.GetRequiredService<Tracer>());

        return builder;
    }
}
