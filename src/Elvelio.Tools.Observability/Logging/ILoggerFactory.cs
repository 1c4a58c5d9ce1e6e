/*
 * Specializes IFactory for ILogger and LogPrefix, adding no members of its own.
 */
using Elvelio.Tools.Generics.Patterns.Building;

namespace Elvelio.Tools.Observability.Logging;

public interface ILoggerFactory : IFactory<ILogger, LogPrefix>
{
}
