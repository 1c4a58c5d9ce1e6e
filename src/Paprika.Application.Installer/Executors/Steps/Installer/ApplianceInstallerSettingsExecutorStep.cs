/*
 * Copies the installer's model-specific motion and scanning settings into local vision and
 * sentinel metadata. The calibration pull-off is taken as the minimum of the spatial range.
 */
using Paprika.Application.Installer.Components;
using Paprika.Application.Installer.Installers;
using Paprika.Application.Metadata;

namespace Paprika.Application.Installer.Executors.Steps.Installer;

public class ApplianceInstallerSettingsExecutorStep : IApplianceInstallerExecutorStep
{
    public string Status => "Saving appliance local settings...";

    public async Task<FeedbackComponent> Execute(IApplianceInstaller installer)
    {
        // Waits one second before writing anything; none of the writes below use a result from
        // this wait.
        await Task.Delay(1000);

        await ApplicationMetadata.Vision.SpatialRange.Set(installer.SpatialRange);
        // The pull-off is not configured on its own: it equals whatever Minimum() returns for the
        // installer's spatial range.
        await ApplicationMetadata.Vision.CalibrationPullOff.Set(installer.SpatialRange.Minimum());
        await ApplicationMetadata.Sentinel.SafeFocusRange.Set(installer.SafeFocusRange);
        await ApplicationMetadata.Sentinel.SafeMovementRange.Set(installer.SafeMovementRange);
        await ApplicationMetadata.Sentinel.ScannerPeriodInSeconds.Set(installer.ScannerPeriodInSeconds);

        return new FeedbackSuccessComponent("Appliance local settings saved successfully!");
    }
}
