/*
 * Adds registrations for HTTP adapters that carry authentication on top of the plain adapter
 * configuration: an authentication cache, a parameters factory, a provider factory and scope
 * factories. Every method writes into the same service collection and returns this for chaining.
 * The TryAdd calls keep the first registration of a type. The AddScoped calls in the scope methods
 * append, so IOptionalAuthenticationScopeFactory can have several registrations: the
 * literal-string factory first, then the caller's.
 */
using System;
using Elvelio.Tools.Application.Adapter.Http;
using Elvelio.Tools.Application.Adapter.Identity;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Elvelio.Tools.Application.Adapter.Configuration;

public class AuthenticatedHttpAdapterConfiguration : HttpAdapterConfiguration
{
    private readonly IServiceCollection services;
    
    public AuthenticatedHttpAdapterConfiguration(IServiceCollection services)
        : base(services)
    {
        this.services = services;
    }
    
    public AuthenticatedHttpAdapterConfiguration WithParameters(IAuthenticationParametersFactory authenticationParametersFactory)
    {
        // Wraps the fixed instance in a lambda that ignores the provider, so both overloads share
        // one registration path.
        return WithParameters(_ => authenticationParametersFactory);
    }
    
    public AuthenticatedHttpAdapterConfiguration WithParameters(Func<IServiceProvider, IAuthenticationParametersFactory> parametersBuilder)
    {
        services.TryAddSingleton<IAuthenticationCache, LocalAuthenticationCache>();
        // Because this is a TryAdd, only the first WithParameters call takes effect.
        services.TryAddSingleton(parametersBuilder);
        
        return this;
    }
    
    public override HttpAdapterConfiguration AddHttpAdapter<TAdapter>(HttpAdapterUriProvider<TAdapter> uriProvider)
    {
        // Adds the authenticated dispatcher next to the plain one, which the base call still
        // registers.
        services.TryAddScoped<AuthenticatedHttpRequestDispatcher>();
        
        return base.AddHttpAdapter(uriProvider);
    }
    
    public AuthenticatedHttpAdapterConfiguration WithAuthenticationFrom<TAuthentication>()
        where TAuthentication : class, IAuthenticationProviderFactory
    {
        services.TryAddScoped<IAuthenticationProviderFactory, TAuthentication>();
        
        return this;
    }
    
    public AuthenticatedHttpAdapterConfiguration WithScopeFrom<TScope>(TScope scope)
        where TScope : class, IOptionalAuthenticationScopeFactory
    {
        ConfigureBaseScopeServices();
        
        // The same caller-supplied instance is returned in every scope.
        services.AddScoped<IOptionalAuthenticationScopeFactory>(_ => scope);
        
        return this;
    }

    public AuthenticatedHttpAdapterConfiguration WithScopeFrom<TScope>()
        where TScope : class, IOptionalAuthenticationScopeFactory
    {
        ConfigureBaseScopeServices();
        
        services.AddScoped<IOptionalAuthenticationScopeFactory, TScope>();
        
        return this;
    }
    
    private void ConfigureBaseScopeServices()
    {
        services.TryAddScoped<IAuthenticationScopeFactory, AuthenticationScopeFactory>();
        // Starts with a null literal string; AuthenticatedHttpAdapterProvider.Get sets
        // LiteralString on the instance of each scope it creates.
        services.TryAddScoped(_ => new AuthenticationScopeFromLiteralStringFactory(null));
        services.TryAddSingleton<AuthenticatedHttpAdapterProvider>();
        services.TryAddSingleton<IAuthenticatedHttpAdapterProvider>(serviceProvider => serviceProvider.GetRequiredService<AuthenticatedHttpAdapterProvider>());
        // Points the interface at the same scoped concrete instance, so a LiteralString set
        // through the concrete type is seen by consumers of the interface in that scope.
        services.AddScoped<IOptionalAuthenticationScopeFactory>(serviceProvider => serviceProvider.GetRequiredService<AuthenticationScopeFromLiteralStringFactory>());
    }
}
