/*
 * A log message: its template, the template's argument values and an optional exception.
 */
namespace Elvelio.Tools.Observability.Logging;

public interface ILogMessage
{
    string MessageTemplate { get; }
    object[] Parameters { get; }
    Exception? Exception { get; }
}
