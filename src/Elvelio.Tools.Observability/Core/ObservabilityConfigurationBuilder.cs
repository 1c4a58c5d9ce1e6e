using Microsoft.Extensions.DependencyInjection;

namespace Elvelio.Tools.Observability.Core;

/// <summary>
/// Configures the observability services (Sentry, logging, tracing) of an application named <paramref name="name"/>.
/// </summary>
public class ObservabilityConfigurationBuilder(IServiceCollection services, string name)
{
    public IServiceCollection Services { get; } = services;

    public string Name { get; } = name;

    /// <summary>
    /// Returns the collection it was given, so the calls can chain after the With... extensions.
    /// </summary>
    public IServiceCollection Build() => Services;
}
