/*
 * Logging contract with one method per severity, each taking either a raw template or a prepared
 * message; Log picks the method from a record's level.
 */
namespace Elvelio.Tools.Observability.Logging;

public interface ILogger
{
    void Log(ILogRecord logRecord);
    
    /// <summary>
    /// The exception parameter comes before the values, so values given without an exception need a
    /// null or a named argument first.
    /// </summary>
    void Debugging(string messageTemplate, Exception? exception = null, params object[] parameters);
    void Debugging(ILogMessage logMessage);
    
    void Information(string messageTemplate, Exception? exception = null, params object[] parameters);
    void Information(ILogMessage logMessage);

    void Warning(string   messageTemplate, Exception? exception = null,  params object[] parameters);
    void Warning(ILogMessage logMessage);

    void Error(string   messageTemplate, Exception? exception = null, params object[] parameters);
    void Error(ILogMessage logMessage);

    void Critical(string   messageTemplate, Exception? exception = null,  params object[] parameters);
    void Critical(ILogMessage logMessage);
}
