/*
 * Resolves an authenticated adapter inside a new DI scope, after seeding that scope's
 * literal-string scope factory with a default scope given by the caller.
 */
using System;
using Elvelio.Tools.Application.Adapter.Http;
using Elvelio.Tools.Application.Adapter.Identity;
using Microsoft.Extensions.DependencyInjection;

namespace Elvelio.Tools.Application.Adapter.Configuration;

public class AuthenticatedHttpAdapterProvider : IAuthenticatedHttpAdapterProvider
{
    private readonly IServiceProvider serviceProvider;

    public AuthenticatedHttpAdapterProvider(IServiceProvider serviceProvider)
    {
        this.serviceProvider = serviceProvider;
    }

    public TAdapter Get<TAdapter>(string? defaultScope = null)
        where TAdapter : AuthenticatedHttpAdapter
    {
        // A new scope per call gives each adapter its own literal-string factory, so one caller's
        // default scope is not seen by another.
        using var serviceScope = serviceProvider.CreateScope();

        var scopeFactory = serviceScope.ServiceProvider
            .GetRequiredService<AuthenticationScopeFromLiteralStringFactory>();

        // This has to happen before TAdapter is resolved, so that dependencies built for it read
        // this value.
        scopeFactory.LiteralString = defaultScope;
        
        return serviceScope.ServiceProvider.GetRequiredService<TAdapter>();
    }
}
