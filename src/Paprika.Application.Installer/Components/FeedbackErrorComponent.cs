/*
 * Red feedback line with a cross emoji. Its message is logged at error level instead of the base
 * class's information level.
 */
using Elvelio.Tools.Observability.Logging;
using Spectre.Console;
namespace Paprika.Application.Installer.Components;
public class FeedbackErrorComponent : FeedbackComponent
{
    public FeedbackErrorComponent(string message) : base(message)
    {
    }
    
    protected override string Emoji => "❌";
    protected override Color Color => Color.Red;
    public override void LogMessage(ILogger logger)
    {
        logger.Error(Message);
    }
}
