/*
 * Numbered section header drawn as a green, left-justified rule. The static counter is shared by
 * every subclass and goes up on each GetContent call, so rendering the same header twice gives it
 * a new number. Logging leaves the counter unchanged.
 */
using Elvelio.Tools.Observability.Logging;
using Spectre.Console;
using Spectre.Console.Rendering;
namespace Paprika.Application.Installer.Components;
public abstract class SectionHeaderComponent : IRenderableComponent, ILoggingComponent
{
    private static int order = 0;
    protected abstract string Title { get; }
    public IRenderable GetContent()
    {
        order++;
        return new Rule($"{order}. {Title}")
            .RuleStyle(Color.Green)
            .LeftJustified();
    }
    
    public void LogMessage(ILogger logger)
    {
        logger.Information($"Rendering {Title}");
    }
}
