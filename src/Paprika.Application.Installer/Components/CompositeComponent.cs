/*
 * Groups child components so they render as one vertically stacked Spectre.Console Rows block and
 * log one after another. GetContent and LogMessage both walk the same stored sequence in its given
 * order.
 */
using Elvelio.Tools.Observability.Logging;
using Spectre.Console.Rendering;
using System.Collections.Generic;
using System.Linq;
namespace Paprika.Application.Installer.Components;
public class CompositeComponent : IRenderableComponent, ILoggingComponent
{
    private readonly IEnumerable<IRenderableComponent> components;
    public CompositeComponent(IEnumerable<IRenderableComponent> components)
    {
        this.components = components;
    }
    /// <summary>
    /// The cast makes this call the IEnumerable constructor instead of calling itself again.
    /// </summary>
    public CompositeComponent(params IRenderableComponent[] components) : this((IEnumerable<IRenderableComponent>)components)
    {
    }
    public IRenderable GetContent() => new Spectre.Console.Rows
    (
        components.Select(component => component.GetContent())
    );
    public void LogMessage(ILogger logger)
    {
        foreach (var component in components)
        {
            component.LogMessage(logger);
        }
    }
}
