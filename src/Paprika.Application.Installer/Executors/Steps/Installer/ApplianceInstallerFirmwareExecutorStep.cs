/*
 * Installs the newest firmware for the selected appliance model. It lists firmwares filtered by
 * that model, takes the one created most recently and downloads its asset. It then stores the
 * firmware record and the downloaded installer in application metadata. On Linux it also unpacks
 * the installer into a Paprika.Firmware folder under the working directory and rewrites the
 * bundled systemd unit files for the current user and directory.
 */
using Elvelio.Appliances.API.Adapter;
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Filters;
using Elvelio.Assets.API.Adapter;
using Elvelio.Tools.Media;
using Elvelio.Tools.Observability.Logging;
using Paprika.Application.Installer.Components;
using Paprika.Application.Installer.Installers;
using Paprika.Application.Metadata;

namespace Paprika.Application.Installer.Executors.Steps.Installer;

public class ApplianceInstallerFirmwareExecutorStep(AppliancesApiAdapter appliancesApiAdapter, AssetsApiAdapter assetsApiAdapter, ILogger logger) : IApplianceInstallerExecutorStep
{
    private readonly AppliancesApiAdapter appliancesApiAdapter = appliancesApiAdapter;
    private readonly AssetsApiAdapter assetsApiAdapter = assetsApiAdapter;
    private readonly ILogger logger = logger;


    public string Status => "Fetching latest firmware...";

    public async Task<FeedbackComponent> Execute(IApplianceInstaller installer)
    {
        FirmwaresFilter filter = new()
        {
            Model = installer.Model
        };
        IEnumerable<Firmware> firmwares = await appliancesApiAdapter.Firmwares.List(filter);
        // The newest CreatedAt wins, whatever the version string says. An empty list gives null.
        Firmware? latestFirmware = firmwares.OrderByDescending(firmware => firmware.CreatedAt).FirstOrDefault();
        if (latestFirmware == null)
        {
            return null;
        }

        BinaryData installerFile = await assetsApiAdapter.Download(latestFirmware.AssetId);

        FeedbackSuccessComponent feedback = new($"Firmware {latestFirmware.Id} ({latestFirmware.Version}, {latestFirmware.ApplianceModelType}) installed successfully!");
        // Installation runs before the return, so the success message reaches the caller only if
        // the download and the install finish without throwing.
        await Install(latestFirmware, installerFile, logger);
        return feedback;
    }

    private static async Task Install(Firmware firmware, BinaryData installer, ILogger logger)
    {
        await ApplicationMetadata.Core.Firmware.Set(firmware);
        await ApplicationMetadata.Core.Installer.Set(installer);

        // Extracting and rewriting the unit files happen only on Linux. On other systems only the
        // metadata is stored.
        if (OperatingSystem.IsLinux())
        {
            string firmwareDestinationLocation = Path.GetFullPath("Paprika.Firmware");
            string unitsLocation = Path.Combine(firmwareDestinationLocation, "Units");
            // Deletes any earlier extraction recursively, so files from a previous firmware are
            // not left beside the new ones.
            if (Directory.Exists(firmwareDestinationLocation))
            {
                Directory.Delete(firmwareDestinationLocation, true);
            }

            await ApplicationMetadata.Core.Installer.ExtractTo(firmwareDestinationLocation);

            // The file list is built before the loop because the loop writes back into the same
            // directory.
            string[] unitFiles = Directory.EnumerateFiles(unitsLocation).ToArray();
            foreach (string unitFile in unitFiles)
            {
                string contents = await File.ReadAllTextAsync(unitFile);
                string unitFileLocation = Path.Combine(unitsLocation, Path.GetFileName(unitFile));
                // User=paprika becomes User= followed by the current login name, and
                // WorkingDirectory=/opt/Paprika becomes the current directory. This makes the
                // units run as the installing user, in the folder the installer ran from.
                string updatedContents = contents.Replace("User=paprika", $"User={Environment.UserName}").Replace("WorkingDirectory=/opt/Paprika", $"WorkingDirectory={Directory.GetCurrentDirectory()}");
                // Always overwrite on install.
                await File.WriteAllTextAsync(unitFileLocation, updatedContents);
            }
        }

        FeedbackSuccessComponent feedback = new("OK! Systemd units installed correctly, now enable them manually.");
        Renderer.Render(feedback, logger);
    }

    private void Quit()
    {
        FeedbackErrorComponent feedback = new("There isn't a valid firmware available. Please try again.");
        Renderer.Render(feedback, logger);
        Environment.Exit(-1);
    }
}
