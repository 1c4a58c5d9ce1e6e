/*
 * Wraps another log message and puts a bracketed prefix in front of its template, while parameters
 * and exception come from the wrapped message.
 */
using Elvelio.Tools.Observability.Logging;

namespace Paprika.Vision.Core.Logging;

/// <summary>An ILogMessage that wears a prefix on its template (e.g. a caller name).</summary>
public class PrefixLogMessage : ILogMessage
{
    private readonly ILogMessage message;

    private readonly string prefix;

    public PrefixLogMessage(ILogMessage message, string prefix)
    {
        this.message = message;
        this.prefix = prefix;
    }

    public string MessageTemplate
    {
        get
        {
            // With the prefix "Camera" and the template "Moved {X}", this gives "[Camera] Moved
            // {X}", so the placeholders still line up with the same parameters.
            return "[" + prefix + "] " + message.MessageTemplate;
        }
    }

    public object[] Parameters
    {
        get
        {
            return message.Parameters;
        }
    }

    public Exception? Exception
    {
        get
        {
            return message.Exception;
        }
    }
}
