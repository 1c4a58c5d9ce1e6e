/*
 * Supplies the section title shown when appliance installation is being finished.
 */
namespace Paprika.Application.Installer.Components;

public class ApplianceFinishInstallationSectionHeaderComponent : SectionHeaderComponent
{
    protected override string Title => "Finishing appliance installation";
}
