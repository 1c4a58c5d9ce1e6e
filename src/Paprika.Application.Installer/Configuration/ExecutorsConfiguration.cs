/*
 * Registers the installer's executors, and the steps they run, as singletons. Steps fall into two
 * groups, one under each step interface. A consumer that resolves a whole group as a collection
 * receives the steps in the order they are registered here.
 */
using Microsoft.Extensions.DependencyInjection;
using Paprika.Application.Installer.Executors;
using Paprika.Application.Installer.Executors.Steps.Installer;
using Paprika.Application.Installer.Executors.Steps.Updater;

namespace Paprika.Application.Installer.Configuration;

internal static class ExecutorsConfiguration
{
    public static void ConfigureExecutors(this IServiceCollection services)
    {
        services.AddSingleton<ApplicationExecutor>();
        services.AddSingleton<ApplianceAuthenticationExecutor>();
        services.AddSingleton<ApplianceInstallerExecutor>();
        services.AddSingleton<ApplianceInstallerHandlerExecutor>();
        services.AddSingleton<ApplianceUpdateExecutor>();
        services.AddSingleton<ApplianceAutoCalibrationExecutor>();
        services.AddSingleton<FinishProcessExecutor>();

        // Order matters: firmware, appliance, parameters, slot groups, slot positions, then local
        // settings. The slots step reads the slot groups that the slot-groups step stores, so it
        // has to come after it.
        services.AddSingleton<IApplianceInstallerExecutorStep, ApplianceInstallerFirmwareExecutorStep>();
        services.AddSingleton<IApplianceInstallerExecutorStep, ApplianceInstallerExecutorStep>();
        services.AddSingleton<IApplianceInstallerExecutorStep, ApplianceInstallerParametersExecutorStep>();
        services.AddSingleton<IApplianceInstallerExecutorStep, ApplianceInstallerSlotGroupsExecutorStep>();
        services.AddSingleton<IApplianceInstallerExecutorStep, ApplianceInstallerSlotsExecutorStep>();
        services.AddSingleton<IApplianceInstallerExecutorStep, ApplianceInstallerSettingsExecutorStep>();

        services.AddSingleton<IApplianceUpdaterExecutorStep, ApplianceUpdaterSlotsPositionsExecutorStep>();
        // The auto-calibration step is registered as its own type and then aliased into the
        // updater steps. Injecting it directly and enumerating the updater steps therefore give
        // the same instance.
        services.AddSingleton<ApplianceAutoCalibrationExecutorStep>();
        services.AddSingleton<IApplianceUpdaterExecutorStep>(provider => provider.GetRequiredService<ApplianceAutoCalibrationExecutorStep>());
        services.AddSingleton<IApplianceUpdaterExecutorStep, ApplianceUpdaterSettingsExecutorStep>();
    }
}
