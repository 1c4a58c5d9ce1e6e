/*
 * Registers the factory that produces identification key pairs as one shared instance.
 */
using Microsoft.Extensions.DependencyInjection;
using Paprika.Application.Installer.Factories;

namespace Paprika.Application.Installer.Configuration;

internal static class FactoriesConfiguration
{
    public static void ConfigureFactories(this IServiceCollection services)
    {
        services.AddSingleton<IdentificationKeyPairFactory>();
    }
}
