/*
 * Result codes for provisioning slots on a slot group: Provisioned on success, otherwise the
 * refusal reason.
 */
namespace Elvelio.Appliances.Core.Requests.SlotGroups
{
    public enum ApplianceSlotGroupSlotsProvisionOutcome
    {
        Provisioned,
        SlotGroupNotFound,
        SlotCountOutOfRange,
        ReductionNotAllowedWhileReserved,
    }

}
