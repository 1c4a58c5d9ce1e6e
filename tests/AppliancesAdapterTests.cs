/*
 * Drives the Appliances, Assets and identity adapters end to end, with PlatformStandIn as class
 * fixture, signing in through runtime credentials. Each test builds its own service provider
 * through SignedIn and resolves adapters from a scope. Each then walks a create, read and list
 * chain in which later calls need the ids earlier ones returned: firmware before appliance,
 * appliance before parameters and slot groups, slot group before slot. The integration call at the
 * end uses the private half of the key pair whose public half was stored on the appliance when it
 * was created.
 */
using Elvelio.Appliances.API.Adapter;
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Filters;
using Elvelio.Appliances.Core.Parameters.Belravik;
using Elvelio.Appliances.Core.Requests.Appliances;
using Elvelio.Appliances.Core.Requests.Parameters;
using Elvelio.Appliances.Core.Requests.SlotGroups;
using Elvelio.Appliances.Core.Requests.Slots;
using Elvelio.Assets.API.Adapter;
using Elvelio.Assets.Core.Parameters;
using Elvelio.Authentication.Adapter;
using Elvelio.Authentication.Adapter.Data;
using Elvelio.Tools.Application.Adapter.Configuration;
using Elvelio.Tools.Application.Adapter.Identity;
using Elvelio.Tools.Media;
using Elvelio.Tools.Media.Paths;
using Microsoft.Extensions.DependencyInjection;
using Paprika.Application.Installer.Configuration;
using Paprika.Application.Installer.Factories;

namespace Paprika.Application.Installer.Tests;

public class AppliancesAdapterTests : IClassFixture<PlatformStandIn>
{
    private static IServiceScope SignedIn()
    {
        var services = new ServiceCollection();
        services.ConfigureAdapters();
        services.ConfigureFactories();
        // The integration adapter takes its base address from the APPLIANCES_API_URL environment
        // variable.
        services.ConfigureHttpAdapters().AddHttpAdapterFromEnvironmentVariable<AppliancesIntegrationApiAdapter>("APPLIANCES_API_URL");
        var provider = services.BuildServiceProvider();
        // The sign-in credentials are set once on the root provider, before the scope is created
        // and before any call is made; the caller owns the returned scope and disposes it with
        // using.
        provider.GetRequiredService<RuntimeAuthenticationParameters>().SetCredentials("technician@paprika.test", "Technician-1");
        return provider.CreateScope();
    }

    /// <summary>
    /// Runs the same chain for both models. The firmware assertion expects exactly two versions per
    /// model, 1.0.0 and 1.1.0, compared after sorting so that list order does not matter.
    /// </summary>
    [Theory]
    [InlineData(ApplianceModelType.BelravikV1)]
    [InlineData(ApplianceModelType.LineV1)]
    public async Task AppliancesApi_EveryCall_WorksOnTheModelsRoutes(ApplianceModelType model)
    {
        using var scope = SignedIn();
        var api = scope.ServiceProvider.GetRequiredService<AppliancesApiAdapter>();
        var keys = scope.ServiceProvider.GetRequiredService<IdentificationKeyPairFactory>().Build();

        var firmwares = (await api.Firmwares.List(new FirmwaresFilter { Model = model })).ToList();
        Assert.Equal(["1.0.0", "1.1.0"], firmwares.Select(f => f.Version).Order());
        // Filtering by id alone must narrow the list to one firmware, and so must model plus
        // version, so each filter field has to work on its own.
        Assert.Single(await api.Firmwares.List(new FirmwaresFilter { Id = firmwares[0].Id }));
        Assert.Single(await api.Firmwares.List(new FirmwaresFilter { Model = model, Version = "1.1.0" }));

        // The public half of the key pair is stored on the appliance here; its private half is
        // used by the integration calls at the end.
        var appliance = await api.Core.Create(new CreateApplianceRequest
        {
            Label = "brave-red-fox", FirmwareId = firmwares[0].Id, PublicKey = keys.PublicKey, Model = model
        });
        Assert.Equal(model, (await api.Core.GetById(appliance.Id)).Model);
        Assert.Contains(await api.Core.List(), a => a.Id == appliance.Id);
        // The BelravikPolar5 layout is applied to both models.
        await api.Core.UpdateLayout(appliance.Id, new UpdateApplianceLayoutRequest { Layout = ApplianceSlotGroupLayout.BelravikPolar5 });

        // The request type follows the model, but both requests carry the same values, so one set
        // of assertions covers either model. The listed item is later cast to
        // BasicBelravikFamilyApplianceParameters, which throws InvalidCastException if either
        // model's type is not of that family.
        SaveApplianceParametersRequest request = model == ApplianceModelType.BelravikV1
            ? new SaveBelravikV1ApplianceParametersRequest { Id = appliance.Id, Temperature = 37, OxygenPercentage = 0.05m, CarbonDioxidePercentage = 0.05m }
            : new SaveLineV1ApplianceParametersRequest { Id = appliance.Id, Temperature = 37, OxygenPercentage = 0.05m, CarbonDioxidePercentage = 0.05m };
        var saved = await api.Parameters.Save(request);
        // Assert.Single with a predicate fails if the saved appliance appears zero times or more
        // than once in the model's list.
        var listed = Assert.Single(await api.Parameters.List(model), p => p.Id == appliance.Id);
        Assert.Equal(model, saved.Type);
        Assert.Equal(model, listed.Type);
        Assert.Equal(37, ((BasicBelravikFamilyApplianceParameters)listed).Temperature);

        // The slot group index 1 and slot index 0 are fixed. The slot is created under the group's
        // returned id, and GetById must give that id back as SlotGroupId.
        var group = await api.SlotGroups.Create(new CreateApplianceSlotGroupRequest { ApplianceId = appliance.Id, Index = 1, Label = "SG #1" });
        Assert.Equal("SG #1", (await api.SlotGroups.GetById(group.Id)).Label);
        Assert.Contains(await api.SlotGroups.List(), g => g.Id == group.Id);
        var slot = await api.Slots.Create(new CreateApplianceSlotRequest { SlotGroupId = group.Id, Index = 0 });
        Assert.Equal(group.Id, (await api.Slots.GetById(slot.Id)).SlotGroupId);
        Assert.Contains(await api.Slots.List(), s => s.Id == slot.Id);

        var integration = scope.ServiceProvider.GetRequiredService<AppliancesIntegrationApiAdapter>();
        // Called twice with the same appliance id and private key, so a repeated request must
        // succeed just as the first one does.
        Assert.NotNull(await integration.GetApplianceIntegrationParameters(appliance.Id.ToString(), keys.PrivateKey));
        Assert.NotNull(await integration.GetApplianceIntegrationParameters(appliance.Id.ToString(), keys.PrivateKey));
    }

    [Fact]
    public async Task AssetsApi_SaveGetDownloadDelete()
    {
        using var scope = SignedIn();
        var assets = scope.ServiceProvider.GetRequiredService<AssetsApiAdapter>();

        // Stores five bytes under a folder path with the name notes.txt; Get must then report the
        // name without its extension.
        var saved = await assets.Save(new AssetRequest(new FilePath("firmwares", "tests"), FileName.Parse("notes.txt"), "hello"u8.ToArray()));
        Assert.Equal("notes", (await assets.Get(saved.Id)).Name);
        // Download yields an object that is cast to byte[], and its contents must equal the saved
        // bytes.
        Assert.Equal("hello"u8.ToArray(), (byte[])await assets.Download(saved.Id));
        await assets.Delete(saved.Id);
        // After Delete, fetching the same id must fail with HttpRequestException.
        await Assert.ThrowsAsync<HttpRequestException>(() => assets.Get(saved.Id));
    }

    [Fact]
    public async Task Identity_AuthenticatesAndAnswersSecurityParameters()
    {
        using var scope = SignedIn();
        var identity = scope.ServiceProvider.GetRequiredService<AuthenticationAdapter>();

        // Signs in directly with the same credentials the runtime parameters hold. The response
        // must carry the FIRMWARE READ permission and a non-empty token, and a wrong password must
        // fail with HttpRequestException.
        var response = await identity.Authenticate(new AuthenticateRequest("technician@paprika.test", "Technician-1"));
        Assert.Contains("FIRMWARE READ", response.User.Permissions);
        Assert.NotEmpty(response.AccessToken);
        Assert.NotNull(await identity.GetPublicSecurityParameters());
        await Assert.ThrowsAsync<HttpRequestException>(() => identity.Authenticate(new AuthenticateRequest("technician@paprika.test", "wrong")));
    }
}
