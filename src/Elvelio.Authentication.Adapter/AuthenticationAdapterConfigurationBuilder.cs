/*
 * Wraps the service collection so configuration calls can continue from it.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Elvelio.Authentication.Adapter;

public class AuthenticationAdapterConfigurationBuilder(IServiceCollection services)
{
  public IServiceCollection Services { get; } = services;
}
