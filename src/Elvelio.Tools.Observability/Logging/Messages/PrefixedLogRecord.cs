/*
 * Does the same decoration as PrefixedLogMessage for a record and also passes the level through,
 * so ILogger.Log still routes it by the base record's severity.
 */
namespace Elvelio.Tools.Observability.Logging.Messages;

public class PrefixedLogRecord : ILogRecord
{
    public PrefixedLogRecord(LogPrefix prefix, ILogRecord baseMessage)
    {
        this.prefix = prefix;
        this.baseMessage = baseMessage;
    }

    private readonly ILogRecord baseMessage;
    private readonly LogPrefix prefix;
    
    public LogLevel Level => baseMessage.Level;
    public Exception? Exception => baseMessage.Exception;
    public object[] Parameters => baseMessage.Parameters;
    public string MessageTemplate => prefix.Apply(baseMessage.MessageTemplate);
}
