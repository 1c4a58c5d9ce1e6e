/*
 * Covariant contract for anything that produces content of type TContent.
 */
namespace Paprika.Application.Installer.Components;
public interface IComponent<out TContent>
{
    public TContent GetContent();
}
