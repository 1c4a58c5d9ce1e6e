/*
 * Pairs a log message with one of five ordered severity levels.
 */
namespace Elvelio.Tools.Observability.Logging;

public interface ILogRecord : ILogMessage
{
    LogLevel Level { get; }
}

public enum LogLevel
{
    Debug       = 0,
    Information = 1,
    Warning     = 2,
    Error       = 3,
    Critical    = 4
}
