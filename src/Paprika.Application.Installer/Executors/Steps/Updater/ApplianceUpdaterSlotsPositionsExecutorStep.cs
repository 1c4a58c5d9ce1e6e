/*
 * Rebuilds all slot and slot group positions for the current appliance from the installer's layout
 * instead of adjusting the stored ones. Any earlier positions, including fiducial-calibrated
 * offsets, are replaced. Each group yields one group position, and each of its slots yields
 * whatever sequence the installer returns. The core slot records are written back in sorted order
 * together with the new position lists.
 */
using Paprika.Application.Installer.Components;
using Paprika.Application.Installer.Installers;
using Paprika.Application.Metadata;
using Paprika.Application.Metadata.Models;

namespace Paprika.Application.Installer.Executors.Steps.Updater;

public class ApplianceUpdaterSlotsPositionsExecutorStep : IApplianceUpdaterExecutorStep
{
    public string Status => "Updating Slot and SlotGroup Positions...";

    public async Task<FeedbackComponent> Execute(IApplianceInstaller installer)
    {
        var appliance = await ApplicationMetadata.Core.Appliance.Get();
        var allSlotGroups = await ApplicationMetadata.Core.ApplianceSlotGroups.Get();
        var allSlots = await ApplicationMetadata.Core.ApplianceSlots.Get();
        var slotGroups = allSlotGroups.Where(sg => sg.ApplianceId == appliance.Id).ToList();
        var slots = allSlots.Where(s => s.ApplianceId == appliance.Id).ToList();

        var slotPositions = new List<SlotPositionMetadata>();
        var slotGroupPositions = new List<SlotGroupPositionMetadata>();

        foreach (var slotGroup in slotGroups)
        {
            var slotGroupPosition = installer.GetSlotGroupPositionMetadata(slotGroup);
            slotGroupPositions.Add(slotGroupPosition);

            // Because of SelectMany, one slot can produce zero, one or several positions. Slots
            // whose SlotGroupId matches none of this appliance's groups produce none.
            slotPositions.AddRange(slots
                .Where(s => s.SlotGroupId == slotGroup.Id)
                .SelectMany(slot => installer.GetSlotPositionMetadata(slotGroup, slot)));
        }

        // Only the slots filtered to this appliance are passed to Set, reordered by group and then
        // slot index.
        await ApplicationMetadata.Core.ApplianceSlots.Set(
            slots.OrderBy(slot => slot.SlotGroupId).ThenBy(slot => slot.Index));
        await ApplicationMetadata.Sentinel.SlotPositions.Set(
            slotPositions.OrderBy(slot => slot.Index).ThenBy(slot => slot.Id));
        await ApplicationMetadata.Sentinel.SlotGroupPositions.Set(
            slotGroupPositions.OrderBy(group => group.Index));

        return new FeedbackSuccessComponent("Slot and SlotGroup Positions updated successfully!");
    }
}
