/*
 * Turns each stored slot group into position metadata, using the installer's model-specific
 * mapping, and saves the list sorted by index to sentinel metadata. It depends on the slot groups
 * saved by the slot-groups step.
 */
using Elvelio.Appliances.Core;
using Paprika.Application.Installer.Components;
using Paprika.Application.Installer.Installers;
using Paprika.Application.Metadata;
using Paprika.Application.Metadata.Models;

namespace Paprika.Application.Installer.Executors.Steps.Installer;

public class ApplianceInstallerSlotsExecutorStep : IApplianceInstallerExecutorStep
{
    public string Status => "Saving slot group positions...";

    public async Task<FeedbackComponent> Execute(IApplianceInstaller installer)
    {
        List<SlotGroupPositionMetadata> slotGroupPositions = [];
        foreach (ApplianceSlotGroup slotGroup in await ApplicationMetadata.Core.ApplianceSlotGroups.Get())
        {
            SlotGroupPositionMetadata slotGroupPosition = installer.GetSlotGroupPositionMetadata(slotGroup);
            slotGroupPositions.Add(slotGroupPosition);
        }
        // Sorting makes the saved order follow the group index, not the order in which the groups
        // were stored.
        await ApplicationMetadata.Sentinel.SlotGroupPositions.Set(slotGroupPositions.OrderBy(group => group.Index));

        return new FeedbackSuccessComponent("Slot group positions installed successfully!");
    }
}
