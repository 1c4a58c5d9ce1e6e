/*
 * Supplies the section title shown before slot-group auto-calibration from fiducials.
 */
namespace Paprika.Application.Installer.Components;

public class ApplianceAutoCalibrationSectionHeaderComponent : SectionHeaderComponent
{
    protected override string Title => "Auto-calibrate slot groups from fiducials";
}
