/*
 * Checks how authenticated adapters obtain sign-ins and reuse them. SignIns wraps the real
 * provider factory so that each test can count sign-ins by scope and, when asked, hand back a
 * provider with a token nobody issued. Program registers SignIns, configures the adapters and sets
 * runtime credentials. The dispatcher tests seed or share the authentication cache and then count
 * scopes. The HTTP context test takes the scope from a signed-in user's claims, and the last test
 * checks each credentials factory against the values it was built from.
 */
using System.Security.Claims;
using Elvelio.Appliances.API.Adapter;
using Elvelio.Authentication.Adapter;
using Elvelio.Authentication.Configuration.Adapter;
using Elvelio.Tools.Application.Adapter.Configuration;
using Elvelio.Tools.Application.Adapter.Identity;
using Elvelio.Tools.Application.Identity;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Paprika.Application.Installer.Configuration;

namespace Paprika.Application.Installer.Tests;

public class AuthenticationTests : IClassFixture<PlatformStandIn>
{
    /// <summary>
    /// The customer GUID used as the authentication scope name. One theory case expects sign-in to
    /// succeed for it and fail for another GUID.
    /// </summary>
    private const string Customer = "6f1c2a0e-3b7d-4e59-9a41-2c8d5e7f9b10";

    /// <summary>Counts the dispatcher's sign-ins by scope; signs in for real, or hands out a token nobody issued.</summary>
    private sealed class SignIns(bool rejected) : IAuthenticationProviderFactory, IAuthenticationProvider
    {
        /// <summary>
        /// Scope names in the order Build was called, one entry per sign-in.
        /// </summary>
        public readonly List<string> Scopes = [];
        /// <summary>
        /// Assigned inside the service registration, so it holds a factory only once the container
        /// has resolved IAuthenticationProviderFactory.
        /// </summary>
        public IAuthenticationProviderFactory Real = null!;

        public IAuthenticationProvider Build(IAuthenticationScope scope)
        {
            Scopes.Add(scope.Name);
            // When rejected, the returned provider is this object, whose Get gives a fixed token;
            // otherwise the real factory signs in for the scope.
            return rejected ? this : Real.Build(scope);
        }

        public Task<Authentication> Get() => Task.FromResult(new Authentication("not-issued"));
    }

    private static IServiceProvider Program(SignIns signIns)
    {
        var services = new ServiceCollection();
        // The registration builds the real factory from the same provider with ActivatorUtilities,
        // stores it in SignIns and returns SignIns, so every resolve of the interface goes through
        // the counter.
        services.AddScoped<IAuthenticationProviderFactory>(provider =>
        {
            signIns.Real = ActivatorUtilities.CreateInstance<AdapterAuthenticationProviderFactory>(provider);
            return signIns;
        });
        services.ConfigureAdapters();
        var built = services.BuildServiceProvider();
        built.GetRequiredService<RuntimeAuthenticationParameters>().SetCredentials("technician@paprika.test", "Technician-1");
        return built;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task Dispatcher_OnUnauthorized_SignsInAgainOnce(bool newTokenRejected)
    {
        var signIns = new SignIns(newTokenRejected);
        var program = Program(signIns);
        // A stale token is placed in the cache for the customer's scope, so the first request goes
        // out with it instead of signing in.
        await program.GetRequiredService<IAuthenticationCache>().Set(new AuthenticationScope(Customer), new Authentication("stale"));
        var api = program.GetRequiredService<IAuthenticatedHttpAdapterProvider>().Get<AppliancesApiAdapter>(Customer);

        var call = api.Firmwares.List();

        // With a rejected new token the call must throw; with a real one it returns firmwares.
        // Either way Scopes must hold the customer exactly once: one sign-in after the stale
        // token, and no further attempt after the new token is refused.
        if (newTokenRejected) await Assert.ThrowsAsync<HttpRequestException>(() => call);
        else Assert.NotEmpty(await call);
        Assert.Equal([Customer], signIns.Scopes);
    }

    [Fact]
    public async Task Dispatcher_KeepsOneTokenPerScope()
    {
        var signIns = new SignIns(false);
        var adapters = Program(signIns).GetRequiredService<IAuthenticatedHttpAdapterProvider>();

        // Two calls under the customer scope and two calls under the default scope, spread across
        // two API groups, must cause only two sign-ins. The default scope is named by Guid.Empty.
        await adapters.Get<AppliancesApiAdapter>(Customer).Firmwares.List();
        await adapters.Get<AppliancesApiAdapter>(Customer).Firmwares.List();
        await adapters.Get<AppliancesApiAdapter>().Firmwares.List();
        await adapters.Get<AppliancesApiAdapter>().Core.List();

        Assert.Equal([Customer, Guid.Empty.ToString()], signIns.Scopes);
    }

    [Theory]
    [InlineData(Customer, true)]
    [InlineData("0b6a4f0e-5d2c-4c8e-8f3a-1e2d3c4b5a69", false)]
    public async Task ScopeFromSignedInHttpContextUser_SignsInForTheUsersCustomer(string scopeCustomer, bool accepted)
    {
        // Here the scope comes from the HttpContext user rather than from an explicit customer,
        // and the credentials are given as literal strings.
        var services = new ServiceCollection().AddHttpContextAccessor();
        services.ConfigureAuthentication("IDENTITY_API_URL").WithAdapterAuthenticationUsingHttpContext(
            new AuthenticationParametersFromLiteralStringsFactory("technician@paprika.test", "Technician-1"), out var adapters);
        adapters.AddHttpAdapterFromEnvironmentVariable<AppliancesApiAdapter>("APPLIANCES_API_URL");
        var program = services.BuildServiceProvider();
        // Builds identity claims whose customer is the theory's GUID; the other ids are random.
        var claims = (ClaimsIdentity)new IdentityFactory().Build(new IdentityFactoryParameters(
            Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Guid.Parse(scopeCustomer), "Tech", "technician@paprika.test", []));
        // The claims are copied into an identity with the authentication type Cookies, which makes
        // the user count as authenticated.
        program.GetRequiredService<IHttpContextAccessor>().HttpContext =
            new DefaultHttpContext { User = new ClaimsPrincipal(new ClaimsIdentity(claims.Claims, "Cookies")) };

        var call = program.CreateScope().ServiceProvider.GetRequiredService<AppliancesApiAdapter>().Firmwares.List();

        if (accepted) Assert.NotEmpty(await call);
        else await Assert.ThrowsAsync<HttpRequestException>(() => call);
    }

    private sealed class Passwords : IPasswordFromUsernameProvider
    {
        /// <summary>
        /// Returns the password only for vault-user, and an empty string for any other name.
        /// </summary>
        public Task<string> Get(string username) => Task.FromResult(username == "vault-user" ? "vault-secret" : "");
    }

    [Fact]
    public async Task ParametersFactories_GiveTheCredentialsTheyAreBuiltFrom()
    {
        Environment.SetEnvironmentVariable("PAPRIKA_TEST_USER", "env-user");
        Environment.SetEnvironmentVariable("PAPRIKA_TEST_PASSWORD", "env-secret");
        // The runtime factory is built before the credentials are set, so the expected runtime
        // pair shows that Build reads the values when it is called, not when the factory is
        // constructed.
        var runtime = new RuntimeAuthenticationParameters();
        var fromRuntime = new AuthenticationParametersFromRuntimeFactory(runtime);
        runtime.SetCredentials("runtime-user", "runtime-secret");

        IAuthenticationParametersFactory[] factories =
        [
            new AuthenticationParametersFromEnvironmentVariableFactory("PAPRIKA_TEST_USER", "PAPRIKA_TEST_PASSWORD"),
            new AuthenticationParametersFromLiteralStringsFactory("literal-user", "literal-secret"),
            new AuthenticationParametersFromPasswordProviderFactory("vault-user", new Passwords()),
            fromRuntime
        ];
        // Task.WhenAll keeps the input order, so the results line up with the factories array in
        // the assertion.
        var built = await Task.WhenAll(factories.Select(factory => factory.Build()));

        Assert.Equal(
            [("env-user", "env-secret"), ("literal-user", "literal-secret"), ("vault-user", "vault-secret"), ("runtime-user", "runtime-secret")],
            built.Select(parameters => (parameters.UserName, parameters.Password)));
    }
}
