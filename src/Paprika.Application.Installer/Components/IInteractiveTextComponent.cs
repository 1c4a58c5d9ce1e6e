/*
 * Narrows the interactive component to prompts that yield a string.
 */
namespace Paprika.Application.Installer.Components;
public interface IInteractiveTextComponent : IInteractiveComponent<string>
{
}
