/*
 * Registers HTTP adapter types and the source of their base address in DI, chaining calls on one
 * service collection. Each add method goes through AddHttpAdapter, which is virtual so that the
 * authenticated configuration can register its dispatcher first. Because of TryAdd, adding the
 * same adapter again keeps its first registration.
 */
using Elvelio.Tools.Application.Adapter.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Elvelio.Tools.Application.Adapter.Configuration;

public class HttpAdapterConfiguration
{
    private readonly IServiceCollection services;
    
    public HttpAdapterConfiguration(IServiceCollection services)
    {
        this.services = services;
    }
    
    public HttpAdapterConfiguration AddHttpAdapterFromEnvironmentVariable<TAdapter>(string variableName)
        where TAdapter : class, IHttpAdapter
    {
        return AddHttpAdapter<TAdapter>(new HttpAdapterUriFromEnvironmentVariableProvider<TAdapter>(variableName));
    }
    
    public HttpAdapterConfiguration AddHttpAdapterFromEnvironmentVariable<TInterface, TAdapter>(string variableName)
        where TInterface : class, IHttpAdapter
        where TAdapter : class, TInterface
    {
        // Forwards the interface to the concrete scoped registration, so both resolve to the same
        // instance within a scope.
        services.TryAddScoped<TInterface>(serviceProvider => serviceProvider.GetRequiredService<TAdapter>());
        
        return AddHttpAdapter<TAdapter>(new HttpAdapterUriFromEnvironmentVariableProvider<TAdapter>(variableName));
    }
    
    public HttpAdapterConfiguration AddHttpAdapterFromLiteralString<TAdapter>(string literalString)
        where TAdapter : class, IHttpAdapter
    {
        return AddHttpAdapter<TAdapter>(new HttpAdapterUriFromLiteralStringProvider<TAdapter>(literalString));
    }
    
    public virtual HttpAdapterConfiguration AddHttpAdapter<TAdapter>(HttpAdapterUriProvider<TAdapter> uriProvider)
        where TAdapter : class, IHttpAdapter
    {
        services.AddHttpClient();
        services.TryAddScoped<HttpRequestDispatcher>();
        // Each uri provider is a singleton under its own closed generic type, so there is one per
        // adapter type; a second call for that adapter keeps the first URI.
        services.TryAddSingleton(uriProvider);
        services.TryAddScoped<TAdapter>();

        return this;
    }
}
