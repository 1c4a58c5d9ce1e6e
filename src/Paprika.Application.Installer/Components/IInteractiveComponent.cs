/*
 * Specializes IComponent to a Spectre.Console IPrompt of TData, adding no members.
 */
using Spectre.Console;
namespace Paprika.Application.Installer.Components;
public interface IInteractiveComponent<TData> : IComponent<IPrompt<TData>>
{
}
