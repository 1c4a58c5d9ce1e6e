/*
 * Supplies the section title shown while checking for an existing appliance.
 */
namespace Paprika.Application.Installer.Components;

public class ApplianceOverwriteSectionHeaderComponent : SectionHeaderComponent
{
    protected override string Title => "Appliance Installation - Checking Existing Appliance";
}
