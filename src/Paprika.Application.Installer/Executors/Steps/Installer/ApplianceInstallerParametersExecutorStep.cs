/*
 * Saves the appliance's parameters through the appliances API and keeps the result locally. It
 * reads the stored appliance and has the selected installer build the model-specific save request.
 * It then stores the parameters the API returns, so later code uses the server's copy rather than
 * the request.
 */
using Elvelio.Appliances.API.Adapter;
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Requests.Parameters;
using Elvelio.Tools.Observability.Logging;
using Paprika.Application.Installer.Components;
using Paprika.Application.Installer.Installers;
using Paprika.Application.Metadata;

namespace Paprika.Application.Installer.Executors.Steps.Installer;

public class ApplianceInstallerParametersExecutorStep(AppliancesApiAdapter appliancesApiAdapter, ILogger logger) : IApplianceInstallerExecutorStep
{
    private readonly AppliancesApiAdapter appliancesApiAdapter = appliancesApiAdapter;
    private readonly ILogger logger = logger;

    public string Status => "Saving appliance parameters...";

    public async Task<FeedbackComponent> Execute(IApplianceInstaller installer)
    {
        // The appliance must already be stored in metadata by an earlier step.
        Appliance appliance = await ApplicationMetadata.Core.Appliance.Get();
        SaveApplianceParametersRequest request = installer.GetApplianceParametersRequest(appliance);
        ApplianceParameters applianceParameters = await appliancesApiAdapter.Parameters.Save(request);
        await ApplicationMetadata.Core.ApplianceParameters.Set(applianceParameters);

        return new FeedbackSuccessComponent("Appliance parameters saved successfully!");
    }
}
