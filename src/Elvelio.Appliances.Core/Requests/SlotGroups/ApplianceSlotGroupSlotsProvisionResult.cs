using Elvelio.Appliances.Core.Calibration;

namespace Elvelio.Appliances.Core.Requests.SlotGroups;

/// <summary>
/// Shared result shape for group slot provisioning responses.
/// </summary>
/// <param name="Outcome">
/// The outcome category reported by provisioning.
/// </param>
/// <param name="SlotGroup">
/// The slot group after provisioning finishes, or <see langword="null"/> when unavailable.
/// </param>
/// <param name="CurrentSlotCount">
/// The slot count reported for the group after provisioning finishes.
/// </param>
/// <param name="Slots">
/// Returned slots for the group.
/// </param>
/// <param name="Calibration">
/// The current calibration for the group after provisioning finishes.
/// </param>
/// <param name="OccupiedSlots">
/// Returned occupied slot labels for the group.
/// </param>
public record ApplianceSlotGroupSlotsProvisionResult(
   ApplianceSlotGroupSlotsProvisionOutcome Outcome,
   ApplianceSlotGroup? SlotGroup = null,
   int? CurrentSlotCount = null,
   IReadOnlyList<ApplianceSlot>? Slots = null,
   ApplianceSlotGroupCalibration? Calibration = null,
   IReadOnlyList<string>? OccupiedSlots = null
);
