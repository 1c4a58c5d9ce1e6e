/*
 * Green feedback line with a check-mark emoji. Its override logs at information level, the same
 * level the base class already uses.
 */
using Elvelio.Tools.Observability.Logging;
using Spectre.Console;
namespace Paprika.Application.Installer.Components;
public class FeedbackSuccessComponent : FeedbackComponent
{
    public FeedbackSuccessComponent(string message) : base(message)
    {
    }
    
    protected override string Emoji => "✅";
    protected override Color Color => Color.Green;
    public override void LogMessage(ILogger logger)
    {
        logger.Information(Message);
    }
}
