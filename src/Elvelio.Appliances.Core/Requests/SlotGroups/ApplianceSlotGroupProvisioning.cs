/*
 * Bundles a new slot group with its slots and calibration so they travel together.
 */
using Elvelio.Appliances.Core.Calibration;

namespace Elvelio.Appliances.Core.Requests.SlotGroups;

public record ApplianceSlotGroupProvisioning(
    ApplianceSlotGroup SlotGroup,
    IReadOnlyList<ApplianceSlot> Slots,
    ApplianceSlotGroupCalibration Calibration
);
