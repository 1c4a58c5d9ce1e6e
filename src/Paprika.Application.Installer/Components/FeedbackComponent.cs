/*
 * Base class for one-line status messages. Each subclass supplies an emoji and a colour, which
 * GetContent renders before the message with three columns of horizontal padding. Logging defaults
 * to the information level.
 */
using Elvelio.Tools.Observability.Logging;
using Spectre.Console;
using Spectre.Console.Rendering;
namespace Paprika.Application.Installer.Components;
public abstract class FeedbackComponent : IRenderableComponent, ILoggingComponent
{
    protected readonly string Message;
    protected abstract string Emoji { get; }
    protected abstract Color Color { get; }
    protected FeedbackComponent(string message)
    {
        Message = message;
    }
    public IRenderable GetContent()
    {
        var leftPadding = new Padding(3, 0);
        var style = new Style(Color);
        // Escaping stops square brackets in the message from being read as markup tags. The emoji
        // is not escaped.
        return new Padder(
            new Markup($"{Emoji} {Markup.Escape(Message)}", style),
            leftPadding
        );
    }
    public virtual void LogMessage(ILogger logger)
    {
        logger.Information(Message);
    }
}
