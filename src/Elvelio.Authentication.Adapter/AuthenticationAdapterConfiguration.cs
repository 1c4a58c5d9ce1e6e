/*
 * Registers the shared HTTP adapter services and the authentication adapter, which takes its base
 * address from the environment variable the caller names, then returns a builder over the same
 * collection.
 */
using Microsoft.Extensions.DependencyInjection;
using Elvelio.Tools.Application.Adapter.Configuration;

namespace Elvelio.Authentication.Adapter;

public static class AuthenticationAdapterConfiguration
{
  public static AuthenticationAdapterConfigurationBuilder ConfigureAuthentication(
    this IServiceCollection services,
    string identityApiAddressVariableName)
  {
    services
      .ConfigureHttpAdapters()
      .AddHttpAdapterFromEnvironmentVariable<AuthenticationAdapter>(identityApiAddressVariableName);

    return new AuthenticationAdapterConfigurationBuilder(services);
  }
}
