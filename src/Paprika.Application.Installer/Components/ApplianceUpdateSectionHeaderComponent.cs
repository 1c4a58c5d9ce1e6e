/*
 * Supplies the section title shown before updating appliance data.
 */
namespace Paprika.Application.Installer.Components;

public class ApplianceUpdateSectionHeaderComponent : SectionHeaderComponent
{
    protected override string Title => "Update appliance data";
}
