/*
 * Yellow feedback line with a warning-sign emoji. Its message is logged at warning level.
 */
using Elvelio.Tools.Observability.Logging;
using Spectre.Console;
namespace Paprika.Application.Installer.Components;
public class FeedbackWarningComponent : FeedbackComponent
{
    public FeedbackWarningComponent(string message) : base(message)
    {
    }
    
    protected override string Emoji => "⚠\uFE0F";
    protected override Color Color => Color.Yellow;
    public override void LogMessage(ILogger logger)
    {
        logger.Warning(Message);
    }
}
