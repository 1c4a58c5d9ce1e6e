/*
 * Contract for components that write their message to a supplied logger.
 */
using Elvelio.Tools.Observability.Logging;
namespace Paprika.Application.Installer.Components;
public interface ILoggingComponent
{
    public void LogMessage(ILogger logger);
}
