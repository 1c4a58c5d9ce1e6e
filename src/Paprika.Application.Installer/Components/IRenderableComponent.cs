/*
 * Joins a component over Spectre.Console IRenderable with the logging component interface.
 */
using Spectre.Console.Rendering;
namespace Paprika.Application.Installer.Components;
public interface IRenderableComponent : IComponent<IRenderable>, ILoggingComponent
{
}
