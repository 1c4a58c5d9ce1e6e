using Elvelio.Tools.Generics.Patterns.Building;

namespace Elvelio.Tools.Observability.Core.Sentry;

/// <summary>
/// Provides the Sentry DSN, or null when Sentry is off.
/// </summary>
public interface ISentryDsnProvider : IProvider<string?>
{
}
