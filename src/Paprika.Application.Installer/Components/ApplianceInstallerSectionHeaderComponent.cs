/*
 * Supplies the section title shown before the user picks an installer.
 */
namespace Paprika.Application.Installer.Components;

public class ApplianceInstallerSectionHeaderComponent : SectionHeaderComponent
{
    protected override string Title => "Installer selection";
}
