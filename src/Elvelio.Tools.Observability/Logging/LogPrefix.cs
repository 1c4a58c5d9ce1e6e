/*
 * Wraps a label that converts to and from a string and can be put in square brackets before any
 * text.
 */
namespace Elvelio.Tools.Observability.Logging;

public readonly struct LogPrefix
{
    public LogPrefix(string prefix)
    {
        this.prefix = prefix;
    }
    
    private readonly string prefix;

    public static implicit operator string(LogPrefix logPrefix)
    {
        return logPrefix.prefix;
    }
    
    public static implicit operator LogPrefix(string prefix)
    {
        return new LogPrefix(prefix);
    }

    public string Apply(string message)
    {
        // For prefix "Orders" and message "Started" the result is "[Orders] Started".
        return $"[{prefix}] {message}";
    }
}
