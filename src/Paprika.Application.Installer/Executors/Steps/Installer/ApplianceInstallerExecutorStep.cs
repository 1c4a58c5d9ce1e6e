/*
 * Registers the appliance with the appliances API and then saves the results locally. Stored
 * firmware, if any, and a newly built identification key pair are passed to the installer, which
 * builds the create request. The created appliance, its customer id and both halves of the key
 * pair are then written to application metadata. None of these writes happen unless Create
 * returns, because an exception from it ends Execute before the first Set.
 */
using Elvelio.Appliances.API.Adapter;
using Elvelio.Appliances.Core;
using Elvelio.Tools.Observability.Logging;
using Paprika.Application.Installer.Components;
using Paprika.Application.Installer.Factories;
using Paprika.Application.Installer.Installers;
using Paprika.Application.Metadata;

namespace Paprika.Application.Installer.Executors.Steps.Installer;

public class ApplianceInstallerExecutorStep : IApplianceInstallerExecutorStep
{
    private readonly AppliancesApiAdapter appliancesApiAdapter;
    private readonly IdentificationKeyPairFactory identificationKeyPairFactory;
    private readonly ILogger logger;

    public ApplianceInstallerExecutorStep(IdentificationKeyPairFactory identificationKeyPairFactory,
        AppliancesApiAdapter appliancesApiAdapter,
        ILogger logger)
    {
        this.identificationKeyPairFactory = identificationKeyPairFactory;
        this.appliancesApiAdapter = appliancesApiAdapter;
        this.logger = logger;
    }
    
    public string Status => "Saving appliance...";
    
    public async Task<FeedbackComponent> Execute(IApplianceInstaller installer)
    {
        // Null when no firmware has been stored, so the installer has to build its request without
        // it.
        var firmware = await GetFirmware();
        var keyPair = identificationKeyPairFactory.Build();
        var request = installer.GetApplianceRequest(firmware, keyPair);
        var appliance = await appliancesApiAdapter.Core.Create(request);
        
        await ApplicationMetadata.Core.Appliance.Set(appliance);
        await ApplicationMetadata.Core.CustomerId.Set(appliance.CustomerId);
        // The public and private keys are saved only after the appliance exists, so the pair stays
        // matched to the identity it was registered with.
        await ApplicationMetadata.Security.PublicKey.Set(keyPair.PublicKey);
        await ApplicationMetadata.Security.PrivateKey.Set(keyPair.PrivateKey);
        
        return new FeedbackSuccessComponent($"Appliance {appliance.Id} ({appliance.Model}) installed successfully!");
    }

    private static async Task<Firmware?> GetFirmware()
    {
        if (await ApplicationMetadata.Core.Firmware.Exists())
        {
            return await ApplicationMetadata.Core.Firmware.Get();
        }
        
        return null;
    }
}
