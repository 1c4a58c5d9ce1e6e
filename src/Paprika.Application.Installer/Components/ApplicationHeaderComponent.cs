/*
 * Renders the application banner with the tool name, the executing assembly's version and an
 * author line, and writes a log entry when it is rendered.
 */
using Elvelio.Tools.Observability.Logging;
using Spectre.Console;
using Spectre.Console.Rendering;
using System.Reflection;

namespace Paprika.Application.Installer.Components;

public class ApplicationHeaderComponent : IRenderableComponent, ILoggingComponent
{
    public IRenderable GetContent()
    {
        AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
        Style nameStyle = new(Color.LightGreen, decoration: Decoration.Underline);
        Style metadataStyle = new(Color.LightGreen);
        // Padding(3, 1) adds three columns of space on the left and right and one line above and
        // below the rows.
        return new Padder(new Rows([
            new Markup("Paprika.Application.Installer", nameStyle),
            new Markup($"Version: {assemblyName.Version}", metadataStyle),
            new Markup($"Author: Example Labs", metadataStyle)
        ]), new Padding(3, 1));
    }
    public void LogMessage(ILogger logger)
    {
        logger.Information("Rendering application header");
    }
}
