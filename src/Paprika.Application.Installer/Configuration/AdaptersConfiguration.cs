/*
 * Registers the HTTP adapters the installer uses and how each one is reached. Every HTTP client
 * made through the client factory gets a ten-minute timeout. The assets and appliances adapters
 * are built on an authenticated configuration whose credentials come from a shared runtime
 * parameters object. The vision adapter is registered through the plain HTTP adapter
 * configuration, without that authentication step.
 */
using Elvelio.Appliances.API.Adapter;
using Elvelio.Assets.API.Adapter;
using Elvelio.Authentication.Adapter;
using Elvelio.Authentication.Configuration.Adapter;
using Elvelio.Tools.Application.Adapter.Configuration;
using Elvelio.Tools.Application.Adapter.Identity;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using Paprika.Vision.Adapter;

namespace Paprika.Application.Installer.Configuration;

internal static class AdaptersConfiguration
{
    private static readonly TimeSpan AdapterRequestTimeout = TimeSpan.FromMinutes(10);

    public static void ConfigureAdapters(this IServiceCollection services)
    {
        // This one instance is registered as a singleton and also passed to the parameters
        // factory, so the factory reads the same object that other services resolve from the
        // container.
        RuntimeAuthenticationParameters authenticationRuntime = new();
        services.ConfigureAll<HttpClientFactoryOptions>(options =>
        {
            options.HttpClientActions.Add(client =>
            {
                client.Timeout = AdapterRequestTimeout;
            });
        });
        services.AddSingleton(authenticationRuntime);
        services.ConfigureAuthentication(Constants.IdentityApiUrlEnvironmentVariable).WithAdapterAuthenticationUsingSingleScope(new AuthenticationParametersFromRuntimeFactory(authenticationRuntime), out AuthenticatedHttpAdapterConfiguration authenticatedConfiguration);
        authenticatedConfiguration
            .AddHttpAdapterFromEnvironmentVariable<AssetsApiAdapter>(Constants.AssetsApiUrlEnvironmentVariable)
            .AddHttpAdapterFromEnvironmentVariable<AppliancesApiAdapter>(Constants.AppliancesApiUrlEnvironmentVariable);

        services.ConfigureHttpAdapters()
            .AddHttpAdapterFromEnvironmentVariable<VisionApiAdapter>(Constants.VisionApiUrlEnvironmentVariable);

        // The interface is resolved through the concrete adapter registration instead of adding a
        // second registration of the type.
        services.AddSingleton<IVisionApiAdapter>(provider => provider.GetRequiredService<VisionApiAdapter>());
    }
}
