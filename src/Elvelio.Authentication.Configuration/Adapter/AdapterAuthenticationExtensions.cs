/*
 * Registers authenticated HTTP adapters on the builder's service collection, choosing where
 * credentials and the authentication scope come from. Overloads without a parameters factory read
 * credentials from the SERVICE_USERNAME and SERVICE_PASSWORD environment variables. Overloads
 * without an out parameter discard the resulting adapter configuration. Every path uses
 * AdapterAuthenticationProviderFactory to authenticate and returns the same builder so calls can
 * be chained.
 */
using Elvelio.Authentication.Adapter;
using Elvelio.Tools.Application.Adapter.Configuration;
using Elvelio.Tools.Application.Adapter.Identity;

namespace Elvelio.Authentication.Configuration.Adapter;

public static class AdapterAuthenticationExtensions
{
    public static AuthenticationAdapterConfigurationBuilder WithAdapterAuthenticationUsingHttpContext(
        this AuthenticationAdapterConfigurationBuilder builder)
    {
        // Discards the configuration and falls through to the overload that supplies
        // environment-variable credentials.
        return builder.WithAdapterAuthenticationUsingHttpContext(out _);
    }

    public static AuthenticationAdapterConfigurationBuilder WithAdapterAuthenticationUsingHttpContext(
        this AuthenticationAdapterConfigurationBuilder builder,
        IAuthenticationParametersFactory authenticationParametersFactory)
    {
        return builder.WithAdapterAuthenticationUsingHttpContext(authenticationParametersFactory,
            out _);
    }

    public static AuthenticationAdapterConfigurationBuilder WithAdapterAuthenticationUsingHttpContext(
        this AuthenticationAdapterConfigurationBuilder builder,
        out AuthenticatedHttpAdapterConfiguration adapterConfiguration)
    {
        // Only the variable names are fixed here; reading their values is left to the factory.
        IAuthenticationParametersFactory authenticationParametersFactory =
            new AuthenticationParametersFromEnvironmentVariableFactory("SERVICE_USERNAME", "SERVICE_PASSWORD");
        return builder.WithAdapterAuthenticationUsingHttpContext(authenticationParametersFactory,
            out adapterConfiguration);
    }

    public static AuthenticationAdapterConfigurationBuilder WithAdapterAuthenticationUsingHttpContext(
        this AuthenticationAdapterConfigurationBuilder builder,
        IAuthenticationParametersFactory authenticationParametersFactory,
        out AuthenticatedHttpAdapterConfiguration adapterConfiguration)
    {
        // The chain sets the credential source first, then the scope source, then the provider
        // factory. The scope factory is given only as a type argument, whereas the single-scope
        // variant passes a ready instance.
        adapterConfiguration = builder.Services.ConfigureAuthenticatedHttpAdapters()
            .WithParameters(authenticationParametersFactory)
            .WithScopeFrom<AuthenticationScopeFromHttpContextFactory>()
            .WithAuthenticationFrom<AdapterAuthenticationProviderFactory>();
        // The builder is returned for chaining; the adapter configuration reaches callers only
        // through the out parameter.
        return builder;
    }

    public static AuthenticationAdapterConfigurationBuilder WithAdapterAuthenticationUsingSingleScope(
        this AuthenticationAdapterConfigurationBuilder builder,
        IAuthenticationParametersFactory authenticationParametersFactory,
        out AuthenticatedHttpAdapterConfiguration adapterConfiguration)
    {
        Guid scope = Guid.Empty;
        // The scope string is built once, here, so every authentication through this configuration
        // uses the same scope.
        adapterConfiguration = builder.Services.ConfigureAuthenticatedHttpAdapters()
            .WithParameters(authenticationParametersFactory)
            .WithScopeFrom<AuthenticationScopeFromLiteralStringFactory>(
                new AuthenticationScopeFromLiteralStringFactory(scope.ToString()))
            .WithAuthenticationFrom<AdapterAuthenticationProviderFactory>();
        return builder;
    }
}
