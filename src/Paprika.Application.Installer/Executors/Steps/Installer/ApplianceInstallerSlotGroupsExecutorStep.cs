/*
 * Creates each slot group that the installer defines for the stored appliance, through the
 * appliances API. It then stores the created groups in metadata, where the slot-positions step
 * reads them. Requests are sent one at a time in the installer's order, and the stored list keeps
 * that order.
 */
using Elvelio.Appliances.API.Adapter;
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Requests.SlotGroups;
using Elvelio.Tools.Observability.Logging;
using Paprika.Application.Installer.Components;
using Paprika.Application.Installer.Installers;
using Paprika.Application.Metadata;

namespace Paprika.Application.Installer.Executors.Steps.Installer;

public class ApplianceInstallerSlotGroupsExecutorStep(AppliancesApiAdapter appliancesApiAdapter, ILogger logger) : IApplianceInstallerExecutorStep
{
    private readonly AppliancesApiAdapter appliancesApiAdapter = appliancesApiAdapter;
    private readonly ILogger logger = logger;

    public string Status => "Saving appliance slot groups...";

    public async Task<FeedbackComponent> Execute(IApplianceInstaller installer)
    {
        List<ApplianceSlotGroup> slotGroups = [];

        Appliance appliance = await ApplicationMetadata.Core.Appliance.Get();
        foreach (CreateApplianceSlotGroupRequest request in installer.GetApplianceSlotGroupRequests(appliance))
        {
            ApplianceSlotGroup slotGroupResponse = await appliancesApiAdapter.SlotGroups.Create(request);
            slotGroups.Add(slotGroupResponse);
        }

        // The groups are stored only after every create call succeeds. If one call throws, groups
        // already created on the server are not saved locally.
        await ApplicationMetadata.Core.ApplianceSlotGroups.Set(slotGroups);

        return new FeedbackSuccessComponent("Slot groups installed successfully!");
    }
}
