/*
 * Supplies the section title shown before the authentication inputs.
 */
namespace Paprika.Application.Installer.Components;

public class AuthenticationSectionHeaderComponent : SectionHeaderComponent
{
    protected override string Title => "Authentication";
}
