/*
 * Adapts a Serilog logger to the project's ILogger. Log chooses a per-level method from the
 * record's level. Each message overload unpacks the template, exception and values into the
 * matching string overload, which calls Serilog with the exception first. Critical is written at
 * Serilog's Fatal level.
 */
using SerilogLogger = Serilog.ILogger;

namespace Elvelio.Tools.Observability.Logging;

class SerilogBasedLogger : ILogger
{
    public SerilogBasedLogger(SerilogLogger baseLogger)
    {
        this.baseLogger = baseLogger;
    }

    private readonly SerilogLogger baseLogger;

    public void Log(ILogRecord logRecord)
    {
        // A level outside the five named values matches no case, so the record produces no output.
        switch (logRecord.Level)
        {
            case LogLevel.Debug:
                Debugging(logRecord);
                break;
            case LogLevel.Information:
                Information(logRecord);
                break;
            case LogLevel.Warning:
                Warning(logRecord);
                break;
            case LogLevel.Error:
                Error(logRecord);
                break;
            case LogLevel.Critical:
                Critical(logRecord);
                break;
        }
    }

    public void Debugging(string messageTemplate, Exception? exception = null, params object[] parameters)
    {
        // The parameters array binds directly to Serilog's params argument, so each element fills
        // one template property in order: "Order {Id} took {Ms}" with [42, 7] gives Id=42 and
        // Ms=7.
        baseLogger.Debug(exception, messageTemplate, parameters);
    }

    public void Debugging(ILogMessage logMessage)
    {
        Debugging(logMessage.MessageTemplate, logMessage.Exception, logMessage.Parameters);
    }

    public void Information(string messageTemplate, Exception? exception = null, params object[] parameters)
    {
        baseLogger.Information(exception, messageTemplate, parameters);
    }

    public void Information(ILogMessage logMessage)
    {
        Information(logMessage.MessageTemplate, logMessage.Exception, logMessage.Parameters);
    }

    public void Warning(string messageTemplate, Exception? exception = null, params object[] parameters)
    {
        baseLogger.Warning(exception, messageTemplate, parameters);
    }

    public void Warning(ILogMessage logMessage)
    {
        Warning(logMessage.MessageTemplate, logMessage.Exception, logMessage.Parameters);
    }

    public void Error(string messageTemplate, Exception? exception = null, params object[] parameters)
    {
        baseLogger.Error(exception, messageTemplate, parameters);
    }

    public void Error(ILogMessage logMessage)
    {
        Error(logMessage.MessageTemplate, logMessage.Exception, logMessage.Parameters);
    }

    public void Critical(string messageTemplate, Exception? exception = null, params object[] parameters)
    {
        // Serilog has no Critical level. Fatal is its highest level, matching Critical as the
        // highest level here.
        baseLogger.Fatal(exception, messageTemplate, parameters);
    }

    public void Critical(ILogMessage logMessage)
    {
        Critical(logMessage.MessageTemplate, logMessage.Exception, logMessage.Parameters);
    }
}
