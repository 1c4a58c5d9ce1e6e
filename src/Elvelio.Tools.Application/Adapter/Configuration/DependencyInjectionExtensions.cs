/*
 * Entry points that wrap an IServiceCollection in a fluent configuration object; the authenticated
 * variant inherits the plain adapter methods as well.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Elvelio.Tools.Application.Adapter.Configuration;

public static class DependencyInjectionExtensions
{
    public static AuthenticatedHttpAdapterConfiguration ConfigureAuthenticatedHttpAdapters(this IServiceCollection services)
    {
        return new AuthenticatedHttpAdapterConfiguration(services);
    }
    
    public static HttpAdapterConfiguration ConfigureHttpAdapters(this IServiceCollection services)
    {
        return new HttpAdapterConfiguration(services);
    }
}
