/*
 * Records one reserved slot, with the customer, procedure and subject ids and the slot, its group
 * and its appliance.
 */
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core;

public class ApplianceSlotReservation : SelfSerializableData
{
    public required Guid CustomerId { get; init; }

    public required Guid ProcedureId { get; init; }

    public required Guid SubjectId { get; init; }

    public required Guid SlotId { get; init; }

    public required Guid SlotGroupId { get; init; }

    public required Guid ApplianceId { get; init; }
}
