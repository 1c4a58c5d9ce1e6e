/*
 * Wraps another message. Its parameters and exception pass through unchanged, and the bracketed
 * prefix is put before the template each time the template is read.
 */
namespace Elvelio.Tools.Observability.Logging.Messages;

// Applies prefix to log message
public class PrefixedLogMessage : ILogMessage
{
    public PrefixedLogMessage(LogPrefix prefix, ILogMessage baseMessage)
    {
        this.prefix = prefix;
        this.baseMessage = baseMessage;
    }

    private readonly ILogMessage baseMessage;
    private readonly LogPrefix prefix;
    
    public Exception? Exception => baseMessage.Exception;
    public object[] Parameters => baseMessage.Parameters;
    public string MessageTemplate => prefix.Apply(baseMessage.MessageTemplate);
}
