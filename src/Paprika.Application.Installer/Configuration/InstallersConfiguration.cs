/*
 * Registers one installer for each supported appliance model. The model prompt builds its choices
 * from every installer registered here, so adding a model means adding a line.
 */
using Microsoft.Extensions.DependencyInjection;
using Paprika.Application.Installer.Installers;
using Paprika.Application.Installer.Installers.Belravik;

namespace Paprika.Application.Installer.Configuration;

internal static class InstallersConfiguration
{
    public static void ConfigureInstallers(this IServiceCollection services)
    {
        services.AddSingleton<IApplianceInstaller, BelravikV1ApplianceInstaller>();
        services.AddSingleton<IApplianceInstaller, LineV1ApplianceInstaller>();
    }
}
